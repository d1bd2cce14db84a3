using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace selroZo
{
    public partial class HotHold : Window
    {
        /// <summary>
        /// Order matters: InitializeComponent must run before any control is touched, and the four
        /// dropdown fills run before LoadScreen, so each row's choices exist when LoadScreen sets
        /// its text. ListTodaysRecords runs last and adds to the bottom list.
        /// </summary>
        public HotHold()
        {
            // Called before the window's controls exist. LoadScreen later reads the status back
            // through Utility.ReadHHStatus.
            Utility.InitHHStatus();
            InitializeComponent();
            LoadHotFood();
            InitTimeItems();
            LoadComments();
            LoadInitials();
            LoadScreen();
            ListTodaysRecords();
        }

        /// <summary>
        /// One row of the bottom list view, held as six display strings. The parameterless
        /// constructor leaves every property null.
        /// </summary>
        public class ListViewData
        {
            public ListViewData() { }

            /// <summary>
            /// Arguments go in column order: food, time in, time logged, temperature, comment,
            /// initials. Callers pass the two times already formatted as short date plus short
            /// time.
            /// </summary>
            public ListViewData(string col1, string col2, string col3,
                                string col4, string col5, string col6)
            {
                Food = col1;
                TimeIn = col2;
                TimeLog = col3;
                Temp = col4;
                Comments = col5;
                Initials = col6;
            }

            public string Food { get; set; }
            public string TimeIn { get; set; }
            public string TimeLog { get; set; }
            public string Temp { get; set; }
            public string Comments { get; set; }
            public string Initials { get; set; }
        }

        //
        // Common functions below.
        //
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Save off entries.
            SaveFoodLogs();
            // The window closes only after SaveFoodLogs returns, so complete rows are logged
            // before the window goes away.
            Close();
        }

        /// <summary>
        /// Saving also redraws the rows, because SaveFoodLogs ends with LoadScreen.
        /// </summary>
        private void Record_Click(object sender, RoutedEventArgs e)
        {
            SaveFoodLogs();
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // Saves first, so any complete row is logged before the controls and the status are
            // emptied.
            SaveFoodLogs();
            // Empties the row controls on screen only. The date fields are not touched here, so
            // Today_Click sets them at the end.
            ClearAllLines();

            // Clear the status table upon starting a new day.
            FoodLog[] FoodLogs = new FoodLog[12];
            for (int i = 0; i < FoodLogs.Length; i++)
            {
                // A new array holds only nulls, so each of the twelve slots gets its own empty
                // FoodLog before the status is written.
                FoodLogs[i] = new FoodLog();
            }
            Utility.WriteHHStatus(FoodLogs);

            // Resets all twelve date fields to today, because ClearAllLines leaves them as they
            // were.
            Today_Click(sender, e);
        }

        private void Today_Click(object sender, RoutedEventArgs e)
        {
            // The current culture's short date pattern of the local clock. The same string goes
            // into every row.
            string sdtNow = DateTime.Now.ToShortDateString();

            string[] edittext = new string[12];
            for (int j = 0; j < edittext.Length; j++)
            {
                edittext[j] = sdtNow;
            }

            SelectDateSelections(edittext);
        }

        //
        // Food Functions Below.
        //
        private void LoadHotFood()
        {
            // The blank first entry gives every food box an empty choice. Picking it makes Food[i]
            // empty, which SaveFoodLogs treats as clearing that row.
            FillHotFood("");

            // If it exists then populate the log with it.
            if (File.Exists(Utility.GetHHFoodPath()))
            {
                string sHotFood;

                using (StreamReader sr = new StreamReader(Utility.GetHHFoodPath()))
                {
                    // Peek returns -1 at end of stream, so this reads line by line to the end.
                    // Blank lines are skipped, so the only empty entry is the one added above.
                    while (sr.Peek() > -1)
                    {
                        sHotFood = sr.ReadLine();
                        if(sHotFood != "")
                        { 
                            FillHotFood(sHotFood);
                        }
                    }

                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Adds the same string to all twelve food boxes, so every row offers the same list.
        /// Duplicate lines in the file appear twice.
        /// </summary>
        private void FillHotFood(string sHotFood)
        {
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

        /// <summary>
        /// Used by EditFood_Click, which saves and restores each row's text around this call.
        /// </summary>
        private void ClearHotFood()
        {
            CBFood1.Items.Clear();
            CBFood2.Items.Clear();
            CBFood3.Items.Clear();
            CBFood4.Items.Clear();
            CBFood5.Items.Clear();
            CBFood6.Items.Clear();
            CBFood7.Items.Clear();
            CBFood8.Items.Clear();
            CBFood9.Items.Clear();
            CBFood10.Items.Clear();
            CBFood11.Items.Clear();
            CBFood12.Items.Clear();
        }

        /// <summary>
        /// Reads what each food box shows as text, so a typed value not in the list is still
        /// returned.
        /// </summary>
        private void GetHotFoodSelections(string[] strs)
        {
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

        /// <summary>
        /// Sets each row's text directly, so a value that is no longer in the item list is still
        /// shown.
        /// </summary>
        private void SelectHotFoodSelections(string[] strs)
        {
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

        // Food Dialog.
        private void EditFood_Click(object sender, RoutedEventArgs e)
        {
            string sFood = "";
            // The dialog's text box starts empty and gets the whole food file when the file
            // exists.
            EditTextBlock EditWindow = new EditTextBlock();

            // Load the text into the edit window.
            EditWindow.textBox.Text = "";
            if (File.Exists(Utility.GetHHFoodPath()))
            {
                using (StreamReader sr = new StreamReader(Utility.GetHHFoodPath()))
                {
                    sFood = sr.ReadToEnd();
                    EditWindow.textBox.Text = sFood;
                    sr.Close();
                }
            }

            // Launch the edit window.
            EditWindow.ShowDialog();

            // Save the food lines back to the file.  Keep the current selections so they can be reset after the fact.
            if (EditWindow.DialogResult == true)
            {
                // Overwrites the file with exactly the dialog text. Each non-blank line becomes
                // one food choice on reload.
                using (StreamWriter sw = new StreamWriter(Utility.GetHHFoodPath()))
                {
                    sw.Write(EditWindow.textBox.Text);
                    sw.Close();
                }

                // Captures what every row shows before the item lists are rebuilt, then puts it
                // back after the reload.
                string[] edittext = new string[12];
                GetHotFoodSelections(edittext);
                
                // Clear the Food fields and load the new content.
                ClearHotFood();
                // Adds the blank first entry again, then the file's lines. If the dialog text was
                // saved empty, only the blank entry remains.
                LoadHotFood();
                SelectHotFoodSelections(edittext);
            }
        }

        //
        // Starting Time Functions Below.
        //
        private void InitTimeItems()
        {
            // Step between the offered start times.
            int minutesChecklist = 30;
            DateTime dtNow = DateTime.Now;
            // Builds today's times from only the Hour of MainWindow.SOD and MainWindow.EOD, with
            // minutes and seconds set to zero.
            DateTime sod = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, MainWindow.SOD.Hour, 0, 0);
            DateTime eod = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, MainWindow.EOD.Hour, 0, 0);

             // Both ends are included, and the do-while always adds at least one time. For
             // example, an SOD hour of 10 and an EOD hour of 14 give 10:00, 10:30 and so on up to
             // 14:00, nine entries in each box.
             do
            {
                // "{0:t}" is the current culture's short time pattern, the same form LoadScreen
                // uses when it shows times.
                CBTime1.Items.Add(string.Format("{0:t}", sod));
                CBTime2.Items.Add(string.Format("{0:t}", sod));
                CBTime3.Items.Add(string.Format("{0:t}", sod));
                CBTime4.Items.Add(string.Format("{0:t}", sod));
                CBTime5.Items.Add(string.Format("{0:t}", sod));
                CBTime6.Items.Add(string.Format("{0:t}", sod));
                CBTime7.Items.Add(string.Format("{0:t}", sod));
                CBTime8.Items.Add(string.Format("{0:t}", sod));
                CBTime9.Items.Add(string.Format("{0:t}", sod));
                CBTime10.Items.Add(string.Format("{0:t}", sod));
                CBTime11.Items.Add(string.Format("{0:t}", sod));
                CBTime12.Items.Add(string.Format("{0:t}", sod));
                sod = sod.AddMinutes(minutesChecklist);
            } while (sod <= eod);
        }

        /// <summary>
        /// Raw text of each date field. SaveFoodLogs joins it with the time text and a space before
        /// parsing.
        /// </summary>
        private void GetDateSelections(string[] strs)
        {
            strs[0] = Date1.Text;
            strs[1] = Date2.Text;
            strs[2] = Date3.Text;
            strs[3] = Date4.Text;
            strs[4] = Date5.Text;
            strs[5] = Date6.Text;
            strs[6] = Date7.Text;
            strs[7] = Date8.Text;
            strs[8] = Date9.Text;
            strs[9] = Date10.Text;
            strs[10] = Date11.Text;
            strs[11] = Date12.Text;
        }

        /// <summary>
        /// Typed or chosen time text. It counts only when the joined date and time parse.
        /// </summary>
        private void GetTimeSelections(string[] strs)
        {
            strs[0] = CBTime1.Text;
            strs[1] = CBTime2.Text;
            strs[2] = CBTime3.Text;
            strs[3] = CBTime4.Text;
            strs[4] = CBTime5.Text;
            strs[5] = CBTime6.Text;
            strs[6] = CBTime7.Text;
            strs[7] = CBTime8.Text;
            strs[8] = CBTime9.Text;
            strs[9] = CBTime10.Text;
            strs[10] = CBTime11.Text;
            strs[11] = CBTime12.Text;
        }

        /// <summary>
        /// Used by Today_Click, which passes today's date to every row, and by LoadScreen, which
        /// passes each row's stored date.
        /// </summary>
        private void SelectDateSelections(string[] strs)
        {
            Date1.Text = strs[0];
            Date2.Text = strs[1];
            Date3.Text = strs[2];
            Date4.Text = strs[3];
            Date5.Text = strs[4];
            Date6.Text = strs[5];
            Date7.Text = strs[6];
            Date8.Text = strs[7];
            Date9.Text = strs[8];
            Date10.Text = strs[9];
            Date11.Text = strs[10];
            Date12.Text = strs[11];
        }

        private void SelectTimeSelections(string[] strs)
        {
            CBTime1.Text = strs[0];
            CBTime2.Text = strs[1];
            CBTime3.Text = strs[2];
            CBTime4.Text = strs[3];
            CBTime5.Text = strs[4];
            CBTime6.Text = strs[5];
            CBTime7.Text = strs[6];
            CBTime8.Text = strs[7];
            CBTime9.Text = strs[8];
            CBTime10.Text = strs[9];
            CBTime11.Text = strs[10];
            CBTime12.Text = strs[11];
        }

        //
        // Last Log Functions Below.
        //
        private void GetLastSelections(string[] strs)
        {
            // The last-log labels are for display. LoadScreen fills them from each row's TimeLog.
            strs[0] = LastLbl1.Text;
            strs[1] = LastLbl2.Text;
            strs[2] = LastLbl3.Text;
            strs[3] = LastLbl4.Text;
            strs[4] = LastLbl5.Text;
            strs[5] = LastLbl6.Text;
            strs[6] = LastLbl7.Text;
            strs[7] = LastLbl8.Text;
            strs[8] = LastLbl9.Text;
            strs[9] = LastLbl10.Text;
            strs[10] = LastLbl11.Text;
            strs[11] = LastLbl12.Text;
        }

        /// <summary>
        /// Sets the twelve last-log labels in row order.
        /// </summary>
        private void SetLastSelections(string[] strs)
        {
            LastLbl1.Text = strs[0];
            LastLbl2.Text = strs[1];
            LastLbl3.Text = strs[2];
            LastLbl4.Text = strs[3];
            LastLbl5.Text = strs[4];
            LastLbl6.Text = strs[5];
            LastLbl7.Text = strs[6];
            LastLbl8.Text = strs[7];
            LastLbl9.Text = strs[8];
            LastLbl10.Text = strs[9];
            LastLbl11.Text = strs[10];
            LastLbl12.Text = strs[11];
        }

        //
        // Temperature Functions Below.
        //
        private void GetTempSelections(string[] strs)
        {
            // Temperatures are free text and are not checked as numbers here. Any non-empty value
            // counts as present in SaveFoodLogs.
            strs[0] = TB1Temp.Text;
            strs[1] = TB2Temp.Text;
            strs[2] = TB3Temp.Text;
            strs[3] = TB4Temp.Text;
            strs[4] = TB5Temp.Text;
            strs[5] = TB6Temp.Text;
            strs[6] = TB7Temp.Text;
            strs[7] = TB8Temp.Text;
            strs[8] = TB9Temp.Text;
            strs[9] = TB10Temp.Text;
            strs[10] = TB11Temp.Text;
            strs[11] = TB12Temp.Text;
        }

        /// <summary>
        /// Fills all twelve temperature boxes in row order.
        /// </summary>
        private void SelectTemp1Selections(string[] strs)
        {
            TB1Temp.Text = strs[0];
            TB2Temp.Text = strs[1];
            TB3Temp.Text = strs[2];
            TB4Temp.Text = strs[3];
            TB5Temp.Text = strs[4];
            TB6Temp.Text = strs[5];
            TB7Temp.Text = strs[6];
            TB8Temp.Text = strs[7];
            TB9Temp.Text = strs[8];
            TB10Temp.Text = strs[9];
            TB11Temp.Text = strs[10];
            TB12Temp.Text = strs[11];
        }

        //
        // Comments Below.
        //
        private void LoadComments()
        {
            // If it exists then populate the log with it.
            if (File.Exists(Utility.GetHHCommentsPath()))
            {
                // Blank first entry, so a row's comment can be chosen as empty.
                FillComments("");

                string Comments;
                using (StreamReader sr = new StreamReader(Utility.GetHHCommentsPath()))
                {
                    while (sr.Peek() > -1)
                    {
                        Comments = sr.ReadLine();
                        // Skips blank lines, the same as the food list.
                        if (Comments != "")
                        {
                            FillComments(Comments);
                        }
                    }

                    sr.Close();
                }
            }
            // otherwise create the file and write the 4 default values.
            else
            {
                // When the file is missing, it is created with four default comments, so the edit
                // dialog and later loads read them.
                using (StreamWriter sw = new StreamWriter(Utility.GetHHCommentsPath()))
                {
                    sw.WriteLine("Empty Tray");
                    sw.WriteLine("Tray Emptied");
                    sw.WriteLine("Not On");
                    sw.WriteLine("New Tray");
                    sw.Close();
                }

                // Adds the same four strings to the boxes directly rather than reading the new
                // file back.
                FillComments("Empty Tray");
                FillComments("Tray Emptied");
                FillComments("Not On");
                FillComments("New Tray");
            }
        }

        /// <summary>
        /// Adds the same comment to all twelve comment boxes, so every row offers the same list.
        /// </summary>
        private void FillComments(string sComments)
        {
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

        /// <summary>
        /// Empties only the item lists. EditComments_Click restores each row's text after
        /// reloading.
        /// </summary>
        private void ClearComments()
        {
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

        /// <summary>
        /// Reads each comment box as text, so a comment typed outside the list is kept.
        /// </summary>
        private void GetCommentsSelections(string[] strs)
        {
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

        /// <summary>
        /// Puts each row's comment text back in row order.
        /// </summary>
        private void SelectCommentsSelections(string[] strs)
        {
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

        // Comments Dialog.
        private void EditComments_Click(object sender, RoutedEventArgs e)
        {
            string sComment = "";
            // Works the same way as the food dialog, but uses the comments file.
            EditTextBlock EditWindow = new EditTextBlock();

            // Load the text into the edit window.
            EditWindow.textBox.Text = "";
            if (File.Exists(Utility.GetHHCommentsPath()))
            {
                using (StreamReader sr = new StreamReader(Utility.GetHHCommentsPath()))
                {
                    sComment = sr.ReadToEnd();
                    EditWindow.textBox.Text = sComment;
                    sr.Close();
                }
            }

            // Launch the edit window.
            EditWindow.ShowDialog();

            // Save the comment lines back to the file. Keep the current selections so they can be reset after the fact.
            if (EditWindow.DialogResult == true)
            {
                // Overwrites the comments file with the dialog text. Because the file now exists,
                // LoadComments will read it rather than write the defaults.
                using (StreamWriter sw = new StreamWriter(Utility.GetHHCommentsPath()))
                {
                    sw.Write(EditWindow.textBox.Text);
                    sw.Close();
                }

                // Grab previous selections.
                string[] edittext = new string[12];
                // Taken before ClearComments so each row's comment survives the rebuild.
                GetCommentsSelections(edittext);

                // Clear Comments and load the new content.
                ClearComments();
                // Re-reads the rewritten file. Empty text leaves only the blank entry.
                LoadComments();

                // Reset the previous selections.
                SelectCommentsSelections(edittext);
            }           
        }

        //
        // Initial Functions Below.
        //
        private void LoadInitials()
        {
            // Blank first entry for every initials box, in both branches.
            FillInitials("");
            if (MainWindow.UserIn)
            {
                // With a user signed in, the initials column is set to zero width. LoadScreen
                // fills every row with that user's name, and that name is the only other choice
                // added.
                GridLength Width = new GridLength(0, GridUnitType.Pixel);
                Col_Initials.Width = Width;
                FillInitials(MainWindow.UserNames[MainWindow.UserIDX]);
            }
            else
            {
                // Without a signed-in user, each non-empty name in MainWindow.UserNames is
                // offered. When MainWindow.UseInOut is set, only names whose matching
                // MainWindow.InOut entry is true are offered, so InOut is indexed in step with
                // UserNames.
                for (int i = 0; i < MainWindow.UserNames.Length; i++)
                {
                    if (MainWindow.UseInOut)
                    {
                        if (MainWindow.InOut[i] && MainWindow.UserNames[i] != "")
                        {
                            FillInitials(MainWindow.UserNames[i]);
                        }
                    }
                    else
                    {
                        if (MainWindow.UserNames[i] != "")
                        {
                            FillInitials(MainWindow.UserNames[i]);
                        }
                    }
                }
            }           
        }

        /// <summary>
        /// Adds the same name to all twelve initials boxes, so every row offers the same list.
        /// </summary>
        private void FillInitials(string sInitials)
        {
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

        /// <summary>
        /// Empties the item lists of all twelve initials boxes.
        /// </summary>
        private void ClearInitials()
        {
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

        /// <summary>
        /// Reads text rather than the selected item, so any typed initials are accepted.
        /// </summary>
        private void GetInitialsSelections(string[] strs)
        {
            strs[0] = CB1Initials.Text;
            strs[1] = CB2Initials.Text;
            strs[2] = CB3Initials.Text;
            strs[3] = CB4Initials.Text;
            strs[4] = CB5Initials.Text;
            strs[5] = CB6Initials.Text;
            strs[6] = CB7Initials.Text;
            strs[7] = CB8Initials.Text;
            strs[8] = CB9Initials.Text;
            strs[9] = CB10Initials.Text;
            strs[10] = CB11Initials.Text;
            strs[11] = CB12Initials.Text;
        }

        /// <summary>
        /// Sets each row's initials text. LoadScreen passes either the signed-in user's name or the
        /// stored initials.
        /// </summary>
        private void SelectInitialsSelections(string[] strs)
        {
            CB1Initials.Text = strs[0];
            CB2Initials.Text = strs[1];
            CB3Initials.Text = strs[2];
            CB4Initials.Text = strs[3];
            CB5Initials.Text = strs[4];
            CB6Initials.Text = strs[5];
            CB7Initials.Text = strs[6];
            CB8Initials.Text = strs[7];
            CB9Initials.Text = strs[8];
            CB10Initials.Text = strs[9];
            CB11Initials.Text = strs[10];
            CB12Initials.Text = strs[11];
        }

        //
        // Bottom ListView Below.
        //
        private void ListTodaysRecords()
        {
            // Write out the current tray log lines to the list.
            FoodLog[] FoodLogs = new FoodLog[500];
            // The array starts as 500 nulls. Any slot the call leaves unset stays null and is
            // skipped below.
            Utility.ReadTodaysHHLogs(FoodLogs);
            for (int i = 0; i < FoodLogs.Length; i++)
            {
                if (FoodLogs[i] != null)
                {
                    // Both stored times are parsed and shown as short date plus short time in the
                    // current culture. DateTime.Parse throws if either string cannot be read.
                    listView.Items.Add(new ListViewData(FoodLogs[i].Food,
                                                        DateTime.Parse(FoodLogs[i].TimeIn).ToShortDateString() + " " +
                                                        DateTime.Parse(FoodLogs[i].TimeIn).ToShortTimeString(),
                                                        DateTime.Parse(FoodLogs[i].TimeLog).ToShortDateString() + " " +
                                                        DateTime.Parse(FoodLogs[i].TimeLog).ToShortTimeString(),
                                                        FoodLogs[i].Temp,
                                                        FoodLogs[i].Comments,
                                                        FoodLogs[i].Initial));
                    // The check is an exact, case-sensitive match on "YES". The list starts empty
                    // at construction, so in this mode it shows three records and then one "Demo
                    // mode" row.
                    if (MainWindow.Demo == "YES" && listView.Items.Count > 2)
                    {
                        listView.Items.Add(new ListViewData("Demo mode", "", "", "", "", ""));
                        return;
                    }
                }
            }
        }

        //
        // Save Functions Below.
        //
        private void SaveFoodLogs()
        {
            // Holds each TryParse output. Only success or failure is used for the TimeIn check,
            // and the parsed value is used for the list row.
            DateTime result;

            string[] Food = new string[12];
            string[] Temp = new string[12];
            string[] Date = new string[12];
            string[] Time = new string[12];
            string[] Comments = new string[12];
            string[] Initials = new string[12];
            string[] Last = new string[12];
            string sDateTime;

            // Get the status of the fields.
            FoodLog[] FoodLogs = new FoodLog[12];
            for (int i = 0; i < FoodLogs.Length; i++)
            {
                // Each of the twelve slots refers to an object before ReadHHStatus is called.
                FoodLogs[i] = new FoodLog();
            }

            // Get the current time/date.
            MainWindow.sNow = Utility.GetNetTime();

            // Re-read the status in case of fast entry.
            Utility.ReadHHStatus(FoodLogs);

            // Get the updated entries.
            GetHotFoodSelections(Food);
            // All seven arrays are read from the controls in the same row order, so index i is the
            // same row in each.
            GetTempSelections(Temp);
            GetDateSelections(Date);
            GetTimeSelections(Time);
            GetCommentsSelections(Comments);
            GetInitialsSelections(Initials);
            GetLastSelections(Last);
            
            // If cell has changed then update it.
            for (int i = 0; i < FoodLogs.Length; i++)
            {
                // Clear the tray.
                if (Food[i] == "")
                {
                    FoodLogs[i].Food = "";
                    FoodLogs[i].Comments = "";
                    FoodLogs[i].Temp = "";
                    FoodLogs[i].TimeIn = "";
                    FoodLogs[i].TimeLog = "";
                }
                // Save all fields.
                else
                {
                    // Only the food is always taken from the screen. TimeIn keeps its stored value
                    // unless the check below passes. An empty Food[i] takes the branch above
                    // instead, which blanks the food, comment, temperature and both times but
                    // keeps Initial.
                    FoodLogs[i].Food = Food[i];
                    // TimeIn is replaced only when both date and time are filled in and read as a
                    // date and time. Otherwise the earlier stored value stays.
                    if (Date[i] != "" && Time[i] != "" && DateTime.TryParse(Date[i] + " " + Time[i], out result))
                    {
                        // Stores the text as entered, not a reformatted value, so the stored form
                        // follows the screen's date and time text.
                        FoodLogs[i].TimeIn = Date[i] + " " + Time[i];
                    }

                    // Temperature, comment and initials are copied as shown, even when empty.
                    FoodLogs[i].Temp = Temp[i];
                    FoodLogs[i].Comments = Comments[i];
                    FoodLogs[i].Initial = Initials[i];
                }

                // Save the record if all fields are complete.
                if (FoodLogs[i].Food != "" && FoodLogs[i].TimeIn != "" && FoodLogs[i].Temp != "" && FoodLogs[i].Initial != "")
                {
                    // Process the log.
                    FoodLogs[i].TimeLog = MainWindow.sNow;
                    // A row is logged only when food, TimeIn, temperature and initials are all
                    // non-empty. For example, a row with food "Soup", a valid time in, temperature
                    // "165" and initials "XY" gets TimeLog = sNow, is written once and is added to
                    // the list. Its temperature and comment are then cleared, so pressing Record
                    // again does not log it twice until a new temperature is entered.
                    Utility.WriteHHLog(FoodLogs[i]);

                    // Show the ListView.
                    if (DateTime.TryParse(FoodLogs[i].TimeIn, out result))
                    {
                        // TimeIn normally parses here, because it was accepted by TryParse when
                        // set.
                        sDateTime = result.ToShortDateString() + " " + result.ToShortTimeString();
                    }
                    else
                    {
                        // If TimeIn does not parse, only the date of MainWindow.sNow is shown in
                        // the time-in column.
                        sDateTime = DateTime.Parse(MainWindow.sNow).ToShortDateString();
                    }

                    listView.Items.Add(new ListViewData(FoodLogs[i].Food,
                                                        sDateTime,
                                                        DateTime.Parse(FoodLogs[i].TimeLog).ToShortDateString() + " " +
                                                        DateTime.Parse(FoodLogs[i].TimeLog).ToShortTimeString(),
                                                        FoodLogs[i].Temp,
                                                        FoodLogs[i].Comments,
                                                        FoodLogs[i].Initial));

                    // Clear the temp and comments for the new status.  Keep the rest and the in-time for the next re-heat.
                    FoodLogs[i].Temp = "";
                    // Food, TimeIn, TimeLog and Initial stay in the status, so the row is ready
                    // for its next reading.
                    FoodLogs[i].Comments = "";

                    // Exit if its a Demo and more than 2 records in the list.
                    if (MainWindow.Demo == "YES" && listView.Items.Count > 2)
                    {
                        listView.Items.Add(new ListViewData("Demo mode", "", "", "", "", ""));
                        // Count includes rows already listed by ListTodaysRecords. Breaking here
                        // leaves later rows as ReadHHStatus gave them, because their screen values
                        // are never merged.
                        break;
                    }
                }
            }

            // Save out the tray returning to the UI.
            Utility.WriteHHStatus(FoodLogs);
            // Redraws every row from the status just written, so cleared temperatures and comments
            // and the new last-log times appear.
            LoadScreen();
        }

        private void ClearAllLines()
        {
            // Initials are left alone while a user is signed in, since LoadScreen fills them with
            // that user's name.
            if (!MainWindow.UserIn)
            {
                CB1Initials.Text = "";
                CB2Initials.Text = "";
                CB3Initials.Text = "";
                CB4Initials.Text = "";
                CB5Initials.Text = "";
                CB6Initials.Text = "";
                CB7Initials.Text = "";
                CB8Initials.Text = "";
                CB9Initials.Text = "";
                CB10Initials.Text = "";
                CB11Initials.Text = "";
                CB12Initials.Text = "";
            }

            // Each row's food, time, last-log, temperature and comment are emptied. The date
            // fields are not changed here.
            CBFood1.Text = "";
            CBTime1.Text = "";
            LastLbl1.Text = "";
            TB1Temp.Text = "";
            CB1Comment.Text = "";

            CBFood2.Text = "";
            CBTime2.Text = "";
            LastLbl2.Text = "";
            TB2Temp.Text = "";
            CB2Comment.Text = "";

            CBFood3.Text = "";
            CBTime3.Text = "";
            LastLbl3.Text = "";
            TB3Temp.Text = "";
            CB3Comment.Text = "";

            CBFood4.Text = "";
            CBTime4.Text = "";
            LastLbl4.Text = "";
            TB4Temp.Text = "";
            CB4Comment.Text = "";

            CBFood5.Text = "";
            CBTime5.Text = "";
            LastLbl5.Text = "";
            TB5Temp.Text = "";
            CB5Comment.Text = "";

            CBFood6.Text = "";
            CBTime6.Text = "";
            LastLbl6.Text = "";
            TB6Temp.Text = "";
            CB6Comment.Text = "";

            CBFood7.Text = "";
            CBTime7.Text = "";
            LastLbl7.Text = "";
            TB7Temp.Text = "";
            CB7Comment.Text = "";

            CBFood8.Text = "";
            CBTime8.Text = "";
            LastLbl8.Text = "";
            TB8Temp.Text = "";
            CB8Comment.Text = "";

            CBFood9.Text = "";
            CBTime9.Text = "";
            LastLbl9.Text = "";
            TB9Temp.Text = "";
            CB9Comment.Text = "";

            CBFood10.Text = "";
            CBTime10.Text = "";
            LastLbl10.Text = "";
            TB10Temp.Text = "";
            CB10Comment.Text = "";

            CBFood11.Text = "";
            CBTime11.Text = "";
            LastLbl11.Text = "";
            TB11Temp.Text = "";
            CB11Comment.Text = "";

            CBFood12.Text = "";
            CBTime12.Text = "";
            LastLbl12.Text = "";
            TB12Temp.Text = "";
            CB12Comment.Text = "";
        }

        private void LoadScreen()
        {
            // Holds each parsed time for the time and last-log columns.
            DateTime result;

            string[] Update = new string[12];
            FoodLog[] FoodLogs = new FoodLog[12];

            for (int i = 0; i < FoodLogs.Length; i++)
            {
                FoodLogs[i] = new FoodLog();
            }

            // Sets the header label text from MainWindow.HHMsg.
            lb_Messaage.Content = "Todays Logs - " + MainWindow.HHMsg;

            // Read the current state of the tray.
            Utility.ReadHHStatus(FoodLogs);

            // Fill Food.
            for (int i = 0; i < FoodLogs.Length; i++)
            {
                Update[i] = FoodLogs[i].Food;
            }
            SelectHotFoodSelections(Update);

            // Fill Dates.  Show today if there is no time in.
            for (int i = 0; i < FoodLogs.Length; i++)
            {
                if (FoodLogs[i].TimeIn != "")
                {
                    // A non-empty TimeIn must parse, since DateTime.Parse throws otherwise. An
                    // empty one shows the date of MainWindow.sNow, which must then be parseable.
                    Update[i] = DateTime.Parse(FoodLogs[i].TimeIn).ToShortDateString();
                }
                else
                {
                    Update[i] = DateTime.Parse(MainWindow.sNow).ToShortDateString();
                }
            }
            SelectDateSelections(Update);

            // Fill Times.
            for (int i = 0; i < FoodLogs.Length; i++)
            {
                // TryParse also catches an empty TimeIn, so a row with no time in shows the time
                // of MainWindow.sNow.
                if (DateTime.TryParse(FoodLogs[i].TimeIn, out result))
                {
                    Update[i] = result.ToShortTimeString();
                }
                else
                {
                    Update[i] = DateTime.Parse(MainWindow.sNow).ToShortTimeString();
                }
            }
            SelectTimeSelections(Update);

            // Fill Logs.
            for (int i = 0; i < FoodLogs.Length; i++)
            {
                // Shows only the time of the last log. A row never logged, or with an unreadable
                // TimeLog, gets an empty label.
                if (DateTime.TryParse(FoodLogs[i].TimeLog, out result))
                {
                    Update[i] = result.ToShortTimeString();
                }
                else
                {
                    Update[i] = "";
                }
            }
            SetLastSelections(Update);

            // Fill Temps.
            for (int i = 0; i < FoodLogs.Length; i++)
            {
                Update[i] = FoodLogs[i].Temp;
            }
            SelectTemp1Selections(Update);

            // Fill Comments.
            for (int i = 0; i < FoodLogs.Length; i++)
            {
                Update[i] = FoodLogs[i].Comments;
            }
            SelectCommentsSelections(Update);

            // Fill Initials.
            for (int i = 0; i < FoodLogs.Length; i++)
            {
                if (MainWindow.UserIn)
                {
                    // With a user signed in, every row shows that user's name whatever Initial was
                    // stored, so the next SaveFoodLogs records that name.
                    Update[i] = MainWindow.UserNames[MainWindow.UserIDX];
                }
                else
                {
                    Update[i] = FoodLogs[i].Initial;
                }
            }
            // Sets the initials as the last step, after food, dates, times, last-log, temperatures
            // and comments.
            SelectInitialsSelections(Update);
        }
    }
}
