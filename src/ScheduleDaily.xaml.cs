/*
 * Runs a daily checklist window of 28 rows, and each row holds a task choice, a completion stamp,
 * a comment choice and an initials choice. The constructor fills the drop-down choices from two
 * text files and from the user list on MainWindow. LoadScreen then copies the stored TaskRecord
 * status onto the rows and locks each row that already has a stamp. SaveDailyLogs reads the rows
 * back, stamps and logs each row that has a task and initials but no stamp, and writes all 28
 * records back; Record, Clear and Close all save through it. Row n is index n-1 in every array
 * these methods pass around.
 */
namespace selroZo
{
    using System.Windows;
    using System.Windows.Controls;
    using System.IO;

    /// <summary>
    /// Interaction logic for ScheduleDaily.xaml
    /// </summary>
    public partial class ScheduleDaily : Window
    {

        /// <summary>
        /// Runs Utility.InitDailyStatus before anything reads the status, and InitializeComponent
        /// before any method touches a named control. The three Load methods fill the item lists
        /// first, and LoadScreen runs last, so it sets the stored texts on boxes that already hold
        /// their choices.
        /// </summary>
        public ScheduleDaily()
        {
            Utility.InitDailyStatus();
            InitializeComponent();
            LoadComments();
            LoadInitials();
            LoadTaskDescription();
            LoadScreen();
        }

        /// <summary>
        /// Empties the comment, initials and completion texts of every row but keeps the task
        /// texts, then saves and redraws.
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // After these three calls every row has an empty stamp and empty initials, so the save
            // below stamps and logs nothing. It writes back each row's task with blank date,
            // comment and initials, and a row whose task is blank is cleared entirely.
            ClearComments();
            ClearInitials();
            ClearCompleted();
            SaveDailyLogs();
            // The redraw re-enables all 28 rows, because every completion text read back from the
            // status is now empty.
            LoadScreen();
        }

        /// <summary>
        /// Saves the screen and redraws it. For example, a row with task "Mop Floor", initials
        /// chosen and no stamp gets a stamp and a log entry during the save. The redraw then shows
        /// the stamp and disables that row.
        /// </summary>
        private void Record_Click(object sender, RoutedEventArgs e)
        {
            SaveDailyLogs();
            LoadScreen();
        }

        /// <summary>
        /// Saves before closing, so initials chosen but not recorded are still stamped, logged and
        /// stored.
        /// </summary>
        private void CloseW_Click(object sender, RoutedEventArgs e)
        {
            SaveDailyLogs();
            this.Close();
        }

        /// <summary>
        /// Fills the 28 comment boxes from the comments file, or creates that file with two default
        /// lines when it does not exist. A blank entry is always added first, so each box offers an
        /// empty choice at the top of its list.
        /// </summary>
        private void LoadComments()
        {
            FillComments("");

            if (File.Exists(Utility.GetDailyCommentsPath()))
            {
                string commentsIN;

                using (StreamReader comments = new StreamReader(Utility.GetDailyCommentsPath()))
                {
                    // Peek returns -1 at the end of the stream, so this loop reads every line,
                    // including a last line that has no newline after it.
                    while (comments.Peek() > -1)
                    {
                        commentsIN = comments.ReadLine();
                        // Only lines that are exactly empty are skipped, and a line of spaces
                        // becomes a choice. For example, the content "Need Supplies", "",
                        // "Customer Spill" yields the items "", "Need Supplies", "Customer Spill".
                        if (commentsIN != "")
                        {
                            FillComments(commentsIN);
                        }
                    }
                    comments.Close();
                }

            }
            else
            {
                // StreamWriter creates the file here, so the next load and the edit dialog find
                // these same two lines.
                using (StreamWriter sw = new StreamWriter(Utility.GetDailyCommentsPath()))
                {
                    sw.WriteLine("Need Supplies");
                    sw.WriteLine("Customer Spill");
                    sw.Close();
                }

                FillComments("Need Supplies");
                FillComments("Customer Spill");
            }
        }

        /// <summary>
        /// Appends one string to the item list of all 28 comment boxes, so every box has the same
        /// items in the same order. Calling it twice with one value adds a duplicate item and does
        /// not replace it.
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
            CB13Comment.Items.Add(sComments);
            CB14Comment.Items.Add(sComments);
            CB15Comment.Items.Add(sComments);
            CB16Comment.Items.Add(sComments);
            CB17Comment.Items.Add(sComments);
            CB18Comment.Items.Add(sComments);
            CB19Comment.Items.Add(sComments);
            CB20Comment.Items.Add(sComments);
            CB21Comment.Items.Add(sComments);
            CB22Comment.Items.Add(sComments);
            CB23Comment.Items.Add(sComments);
            CB24Comment.Items.Add(sComments);
            CB25Comment.Items.Add(sComments);
            CB26Comment.Items.Add(sComments);
            CB27Comment.Items.Add(sComments);
            CB28Comment.Items.Add(sComments);
        }

        /// <summary>
        /// Sets the enabled state of comment box n from b[n-1]. The array must hold at least 28
        /// values, or the call throws before it has set the remaining boxes.
        /// </summary>
        private void CommentsInable(bool[] b)
        {
            CB1Comment.IsEnabled = b[0];
            CB2Comment.IsEnabled = b[1];
            CB3Comment.IsEnabled = b[2];
            CB4Comment.IsEnabled = b[3];
            CB5Comment.IsEnabled = b[4];
            CB6Comment.IsEnabled = b[5];
            CB7Comment.IsEnabled = b[6];
            CB8Comment.IsEnabled = b[7];
            CB9Comment.IsEnabled = b[8];
            CB10Comment.IsEnabled = b[9];
            CB11Comment.IsEnabled = b[10];
            CB12Comment.IsEnabled = b[11];
            CB13Comment.IsEnabled = b[12];
            CB14Comment.IsEnabled = b[13];
            CB15Comment.IsEnabled = b[14];
            CB16Comment.IsEnabled = b[15];
            CB17Comment.IsEnabled = b[16];
            CB18Comment.IsEnabled = b[17];
            CB19Comment.IsEnabled = b[18];
            CB20Comment.IsEnabled = b[19];
            CB21Comment.IsEnabled = b[20];
            CB22Comment.IsEnabled = b[21];
            CB23Comment.IsEnabled = b[22];
            CB24Comment.IsEnabled = b[23];
            CB25Comment.IsEnabled = b[24];
            CB26Comment.IsEnabled = b[25];
            CB27Comment.IsEnabled = b[26];
            CB28Comment.IsEnabled = b[27];
        }

        /// <summary>
        /// Resets only the displayed text of each comment box; the item lists stay as they are.
        /// </summary>
        private void ClearComments()
        {
            CB1Comment.Text = "";
            CB2Comment.Text = "";
            CB3Comment.Text = "";
            CB4Comment.Text = "";
            CB5Comment.Text = "";
            CB6Comment.Text = "";
            CB7Comment.Text = "";
            CB8Comment.Text = "";
            CB9Comment.Text = "";
            CB10Comment.Text = "";
            CB11Comment.Text = "";
            CB12Comment.Text = "";
            CB13Comment.Text = "";
            CB14Comment.Text = "";
            CB15Comment.Text = "";
            CB16Comment.Text = "";
            CB17Comment.Text = "";
            CB18Comment.Text = "";
            CB19Comment.Text = "";
            CB20Comment.Text = "";
            CB21Comment.Text = "";
            CB22Comment.Text = "";
            CB23Comment.Text = "";
            CB24Comment.Text = "";
            CB25Comment.Text = "";
            CB26Comment.Text = "";
            CB27Comment.Text = "";
            CB28Comment.Text = "";
        }

        /// <summary>
        /// Copies the text of comment box n into strs[n-1]. The caller supplies the array, which
        /// must have at least 28 slots.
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
            strs[12] = CB13Comment.Text;
            strs[13] = CB14Comment.Text;
            strs[14] = CB15Comment.Text;
            strs[15] = CB16Comment.Text;
            strs[16] = CB17Comment.Text;
            strs[17] = CB18Comment.Text;
            strs[18] = CB19Comment.Text;
            strs[19] = CB20Comment.Text;
            strs[20] = CB21Comment.Text;
            strs[21] = CB22Comment.Text;
            strs[22] = CB23Comment.Text;
            strs[23] = CB24Comment.Text;
            strs[24] = CB25Comment.Text;
            strs[25] = CB26Comment.Text;
            strs[26] = CB27Comment.Text;
            strs[27] = CB28Comment.Text;
        }

        /// <summary>
        /// Writes strs[n-1] into the text of comment box n, the reverse of GetCommentsSelections;
        /// the order of the indices must match between the two.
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
            CB13Comment.Text = strs[12];
            CB14Comment.Text = strs[13];
            CB15Comment.Text = strs[14];
            CB16Comment.Text = strs[15];
            CB17Comment.Text = strs[16];
            CB18Comment.Text = strs[17];
            CB19Comment.Text = strs[18];
            CB20Comment.Text = strs[19];
            CB21Comment.Text = strs[20];
            CB22Comment.Text = strs[21];
            CB23Comment.Text = strs[22];
            CB24Comment.Text = strs[23];
            CB25Comment.Text = strs[24];
            CB26Comment.Text = strs[25];
            CB27Comment.Text = strs[26];
            CB28Comment.Text = strs[27];
        }

        /// <summary>
        /// Lets the user edit the whole comments file as one block of text. When the user accepts,
        /// it rebuilds every comment list from the new file and keeps what each row showed.
        /// </summary>
        private void EditComments_Click(object sender, RoutedEventArgs e)
        {
            string comments;

            EditTextBlock edit = new EditTextBlock();
            // The dialog starts empty, so a missing file opens as a blank editor, and accepting it
            // creates the file with whatever was typed.
            edit.textBox.Text = "";

            if (File.Exists(Utility.GetDailyCommentsPath()))
            {
                using (StreamReader sr = new StreamReader(Utility.GetDailyCommentsPath()))
                {
                    comments = sr.ReadToEnd();
                    edit.textBox.Text = comments;
                    sr.Close();
                }
            }
            // ShowDialog blocks until the dialog closes, so the result check below sees the user's
            // final choice.
            edit.ShowDialog();

            // DialogResult is a nullable bool, so a closed or cancelled dialog (false or null)
            // leaves the file and the boxes unchanged.
            if (edit.DialogResult == true)
            {
                // The text is written as typed, so each line of it becomes one choice on the next
                // load, and blank lines are dropped there.
                using (StreamWriter sw = new StreamWriter(Utility.GetDailyCommentsPath()))
                {
                    sw.Write(edit.textBox.Text);
                    sw.Close();
                }

                // The current texts are captured before the lists are rebuilt and put back
                // afterwards. Without this, each row would lose the comment it showed.
                string[] sSelections = new string[28];

                GetCommentsSelections(sSelections);
                // ClearComments clears only the Text of each box, so the Items are cleared here
                // before LoadComments fills the lists again.
                ClearComments();
                for (int i = 1; i <= 28; i++) ((ComboBox)FindName("CB" + i + "Comment")).Items.Clear();
                // LoadComments adds the blank entry again and then the new lines. It can also
                // recreate the two defaults, but only if the file was removed after the write
                // above.
                LoadComments();
                SelectCommentsSelections(sSelections);

            }
        }

        /// <summary>
        /// Fills the 28 initials boxes with a blank entry and then with user names from MainWindow.
        /// When a user is signed in, the list holds only that user's name at UserIDX. Otherwise it
        /// holds every non-empty name, limited to users whose InOut flag is true when UseInOut is
        /// set.
        /// </summary>
        private void LoadInitials()
        {
            FillInitials("");

            if (MainWindow.UserIn)
            {
                FillInitials(MainWindow.UserNames[MainWindow.UserIDX]);
            }
            else
            {
                // InOut is read with the same index as UserNames, so it needs at least as many
                // entries as UserNames whenever UseInOut is true.
                for (int i = 0; i < MainWindow.UserNames.Length; i++)
                {
                    if (MainWindow.UseInOut)
                    {
                        if (MainWindow.InOut[i] == true && MainWindow.UserNames[i] != "")
                        {
                            FillInitials(MainWindow.UserNames[i]);
                        }
                    }
                    else
                    {
                        // Empty slots in UserNames are skipped, so unused user positions never
                        // appear as choices.
                        if (MainWindow.UserNames[i] != "")
                        {
                            FillInitials(MainWindow.UserNames[i]);
                        }

                    }
                }


            }

        }

        /// <summary>
        /// Appends one name to the item list of all 28 initials boxes. The order of calls in
        /// LoadInitials sets the order of the items.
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
            CB13Initials.Items.Add(sInitials);
            CB14Initials.Items.Add(sInitials);
            CB15Initials.Items.Add(sInitials);
            CB16Initials.Items.Add(sInitials);
            CB17Initials.Items.Add(sInitials);
            CB18Initials.Items.Add(sInitials);
            CB19Initials.Items.Add(sInitials);
            CB20Initials.Items.Add(sInitials);
            CB21Initials.Items.Add(sInitials);
            CB22Initials.Items.Add(sInitials);
            CB23Initials.Items.Add(sInitials);
            CB24Initials.Items.Add(sInitials);
            CB25Initials.Items.Add(sInitials);
            CB26Initials.Items.Add(sInitials);
            CB27Initials.Items.Add(sInitials);
            CB28Initials.Items.Add(sInitials);
        }

        /// <summary>
        /// Sets the enabled state of initials box n from b[n-1]; LoadScreen passes the same array
        /// used for comments and tasks, so a row is locked as a whole.
        /// </summary>
        private void InitialsInable(bool[] b)
        {
            CB1Initials.IsEnabled = b[0];
            CB2Initials.IsEnabled = b[1];
            CB3Initials.IsEnabled = b[2];
            CB4Initials.IsEnabled = b[3];
            CB5Initials.IsEnabled = b[4];
            CB6Initials.IsEnabled = b[5];
            CB7Initials.IsEnabled = b[6];
            CB8Initials.IsEnabled = b[7];
            CB9Initials.IsEnabled = b[8];
            CB10Initials.IsEnabled = b[9];
            CB11Initials.IsEnabled = b[10];
            CB12Initials.IsEnabled = b[11];
            CB13Initials.IsEnabled = b[12];
            CB14Initials.IsEnabled = b[13];
            CB15Initials.IsEnabled = b[14];
            CB16Initials.IsEnabled = b[15];
            CB17Initials.IsEnabled = b[16];
            CB18Initials.IsEnabled = b[17];
            CB19Initials.IsEnabled = b[18];
            CB20Initials.IsEnabled = b[19];
            CB21Initials.IsEnabled = b[20];
            CB22Initials.IsEnabled = b[21];
            CB23Initials.IsEnabled = b[22];
            CB24Initials.IsEnabled = b[23];
            CB25Initials.IsEnabled = b[24];
            CB26Initials.IsEnabled = b[25];
            CB27Initials.IsEnabled = b[26];
            CB28Initials.IsEnabled = b[27];
        }

        /// <summary>
        /// Resets only the displayed initials text of each row; the list of names offered stays
        /// loaded.
        /// </summary>
        private void ClearInitials()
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
            CB13Initials.Text = "";
            CB14Initials.Text = "";
            CB15Initials.Text = "";
            CB16Initials.Text = "";
            CB17Initials.Text = "";
            CB18Initials.Text = "";
            CB19Initials.Text = "";
            CB20Initials.Text = "";
            CB21Initials.Text = "";
            CB22Initials.Text = "";
            CB23Initials.Text = "";
            CB24Initials.Text = "";
            CB25Initials.Text = "";
            CB26Initials.Text = "";
            CB27Initials.Text = "";
            CB28Initials.Text = "";
        }

        /// <summary>
        /// Copies the initials text of row n into strs[n-1]. An empty string here means the row has
        /// no initials, and SaveDailyLogs then neither stamps nor logs it.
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
            strs[12] = CB13Initials.Text;
            strs[13] = CB14Initials.Text;
            strs[14] = CB15Initials.Text;
            strs[15] = CB16Initials.Text;
            strs[16] = CB17Initials.Text;
            strs[17] = CB18Initials.Text;
            strs[18] = CB19Initials.Text;
            strs[19] = CB20Initials.Text;
            strs[20] = CB21Initials.Text;
            strs[21] = CB22Initials.Text;
            strs[22] = CB23Initials.Text;
            strs[23] = CB24Initials.Text;
            strs[24] = CB25Initials.Text;
            strs[25] = CB26Initials.Text;
            strs[26] = CB27Initials.Text;
            strs[27] = CB28Initials.Text;
        }

        /// <summary>
        /// Writes strs[n-1] into the initials text of row n; LoadScreen uses this to show each
        /// row's stored initials.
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
            CB13Initials.Text = strs[12];
            CB14Initials.Text = strs[13];
            CB15Initials.Text = strs[14];
            CB16Initials.Text = strs[15];
            CB17Initials.Text = strs[16];
            CB18Initials.Text = strs[17];
            CB19Initials.Text = strs[18];
            CB20Initials.Text = strs[19];
            CB21Initials.Text = strs[20];
            CB22Initials.Text = strs[21];
            CB23Initials.Text = strs[22];
            CB24Initials.Text = strs[23];
            CB25Initials.Text = strs[24];
            CB26Initials.Text = strs[25];
            CB27Initials.Text = strs[26];
            CB28Initials.Text = strs[27];
        }

        /// <summary>
        /// Fills the 28 task boxes from the task file, or creates that file with two default tasks
        /// when it is missing. As with comments, a blank entry comes first, so a row can show no
        /// task at all.
        /// </summary>
        private void LoadTaskDescription()
        {
            FillTask("");

            if (File.Exists(Utility.GetDailyTaskPath()))
            {
                string taskdescriptionsIN;

                using (StreamReader reader = new StreamReader(Utility.GetDailyTaskPath()))
                {
                    while (reader.Peek() > -1)
                    {
                        taskdescriptionsIN = reader.ReadLine();
                        // Exactly empty lines are skipped, so blank lines typed in the task editor
                        // do not become choices.
                        if (taskdescriptionsIN != "")
                        {
                            FillTask(taskdescriptionsIN);
                        }
                    }
                    reader.Close();
                }

            }
            else
            {
                // The created file holds the same two tasks that are added below, so the file and
                // the lists agree from the first run on.
                using (StreamWriter sw = new StreamWriter(Utility.GetDailyTaskPath()))
                {
                    sw.WriteLine("Sweep Floor");
                    sw.WriteLine("Mop Floor");
                    sw.Close();
                }

                FillTask("Sweep Floor");
                FillTask("Mop Floor");
            }

        }

        /// <summary>
        /// Appends one task description to the item list of all 28 task boxes; the parameter holds
        /// a task line whatever its name says.
        /// </summary>
        private void FillTask(string sHotFood)
        {
            CBTask1.Items.Add(sHotFood);
            CBTask2.Items.Add(sHotFood);
            CBTask3.Items.Add(sHotFood);
            CBTask4.Items.Add(sHotFood);
            CBTask5.Items.Add(sHotFood);
            CBTask6.Items.Add(sHotFood);
            CBTask7.Items.Add(sHotFood);
            CBTask8.Items.Add(sHotFood);
            CBTask9.Items.Add(sHotFood);
            CBTask10.Items.Add(sHotFood);
            CBTask11.Items.Add(sHotFood);
            CBTask12.Items.Add(sHotFood);
            CBTask13.Items.Add(sHotFood);
            CBTask14.Items.Add(sHotFood);
            CBTask15.Items.Add(sHotFood);
            CBTask16.Items.Add(sHotFood);
            CBTask17.Items.Add(sHotFood);
            CBTask18.Items.Add(sHotFood);
            CBTask19.Items.Add(sHotFood);
            CBTask20.Items.Add(sHotFood);
            CBTask21.Items.Add(sHotFood);
            CBTask22.Items.Add(sHotFood);
            CBTask23.Items.Add(sHotFood);
            CBTask24.Items.Add(sHotFood);
            CBTask25.Items.Add(sHotFood);
            CBTask26.Items.Add(sHotFood);
            CBTask27.Items.Add(sHotFood);
            CBTask28.Items.Add(sHotFood);
        }

        /// <summary>
        /// Sets the enabled state of task box n from b[n-1], so a stamped row's task cannot be
        /// changed from the screen.
        /// </summary>
        private void TaskInable(bool[] b)
        {
            CBTask1.IsEnabled = b[0];
            CBTask2.IsEnabled = b[1];
            CBTask3.IsEnabled = b[2];
            CBTask4.IsEnabled = b[3];
            CBTask5.IsEnabled = b[4];
            CBTask6.IsEnabled = b[5];
            CBTask7.IsEnabled = b[6];
            CBTask8.IsEnabled = b[7];
            CBTask9.IsEnabled = b[8];
            CBTask10.IsEnabled = b[9];
            CBTask11.IsEnabled = b[10];
            CBTask12.IsEnabled = b[11];
            CBTask13.IsEnabled = b[12];
            CBTask14.IsEnabled = b[13];
            CBTask15.IsEnabled = b[14];
            CBTask16.IsEnabled = b[15];
            CBTask17.IsEnabled = b[16];
            CBTask18.IsEnabled = b[17];
            CBTask19.IsEnabled = b[18];
            CBTask20.IsEnabled = b[19];
            CBTask21.IsEnabled = b[20];
            CBTask22.IsEnabled = b[21];
            CBTask23.IsEnabled = b[22];
            CBTask24.IsEnabled = b[23];
            CBTask25.IsEnabled = b[24];
            CBTask26.IsEnabled = b[25];
            CBTask27.IsEnabled = b[26];
            CBTask28.IsEnabled = b[27];
        }

        /// <summary>
        /// Unlike ClearComments and ClearInitials, this empties the item list of every task box
        /// rather than its text. EditTask_Click relies on it to rebuild the lists without
        /// duplicates.
        /// </summary>
        private void ClearTask()
        {
            CBTask1.Items.Clear();
            CBTask2.Items.Clear();
            CBTask3.Items.Clear();
            CBTask4.Items.Clear();
            CBTask5.Items.Clear();
            CBTask6.Items.Clear();
            CBTask7.Items.Clear();
            CBTask8.Items.Clear();
            CBTask9.Items.Clear();
            CBTask10.Items.Clear();
            CBTask11.Items.Clear();
            CBTask12.Items.Clear();
            CBTask13.Items.Clear();
            CBTask14.Items.Clear();
            CBTask15.Items.Clear();
            CBTask16.Items.Clear();
            CBTask17.Items.Clear();
            CBTask18.Items.Clear();
            CBTask19.Items.Clear();
            CBTask20.Items.Clear();
            CBTask21.Items.Clear();
            CBTask22.Items.Clear();
            CBTask23.Items.Clear();
            CBTask24.Items.Clear();
            CBTask25.Items.Clear();
            CBTask26.Items.Clear();
            CBTask27.Items.Clear();
            CBTask28.Items.Clear();
        }

        /// <summary>
        /// Copies the task text of row n into strs[n-1]. SaveDailyLogs treats an empty task as a
        /// blank row and wipes its date, comment and initials.
        /// </summary>
        private void GetTaskSelections(string[] strs)
        {
            strs[0] = CBTask1.Text;
            strs[1] = CBTask2.Text;
            strs[2] = CBTask3.Text;
            strs[3] = CBTask4.Text;
            strs[4] = CBTask5.Text;
            strs[5] = CBTask6.Text;
            strs[6] = CBTask7.Text;
            strs[7] = CBTask8.Text;
            strs[8] = CBTask9.Text;
            strs[9] = CBTask10.Text;
            strs[10] = CBTask11.Text;
            strs[11] = CBTask12.Text;
            strs[12] = CBTask13.Text;
            strs[13] = CBTask14.Text;
            strs[14] = CBTask15.Text;
            strs[15] = CBTask16.Text;
            strs[16] = CBTask17.Text;
            strs[17] = CBTask18.Text;
            strs[18] = CBTask19.Text;
            strs[19] = CBTask20.Text;
            strs[20] = CBTask21.Text;
            strs[21] = CBTask22.Text;
            strs[22] = CBTask23.Text;
            strs[23] = CBTask24.Text;
            strs[24] = CBTask25.Text;
            strs[25] = CBTask26.Text;
            strs[26] = CBTask27.Text;
            strs[27] = CBTask28.Text;
        }

        /// <summary>
        /// Writes strs[n-1] into the task text of row n, the reverse of GetTaskSelections.
        /// </summary>
        private void SelectTaskSelections(string[] strs)
        {
            CBTask1.Text = strs[0];
            CBTask2.Text = strs[1];
            CBTask3.Text = strs[2];
            CBTask4.Text = strs[3];
            CBTask5.Text = strs[4];
            CBTask6.Text = strs[5];
            CBTask7.Text = strs[6];
            CBTask8.Text = strs[7];
            CBTask9.Text = strs[8];
            CBTask10.Text = strs[9];
            CBTask11.Text = strs[10];
            CBTask12.Text = strs[11];
            CBTask13.Text = strs[12];
            CBTask14.Text = strs[13];
            CBTask15.Text = strs[14];
            CBTask16.Text = strs[15];
            CBTask17.Text = strs[16];
            CBTask18.Text = strs[17];
            CBTask19.Text = strs[18];
            CBTask20.Text = strs[19];
            CBTask21.Text = strs[20];
            CBTask22.Text = strs[21];
            CBTask23.Text = strs[22];
            CBTask24.Text = strs[23];
            CBTask25.Text = strs[24];
            CBTask26.Text = strs[25];
            CBTask27.Text = strs[26];
            CBTask28.Text = strs[27];
        }

        /// <summary>
        /// Same flow as EditComments_Click, applied to the task file and the task boxes.
        /// </summary>
        private void EditTask_Click(object sender, RoutedEventArgs e)
        {
            string taskdescriptions;

            EditTextBlock edit = new EditTextBlock();
            edit.textBox.Text = "";

            if (File.Exists(Utility.GetDailyTaskPath()))
            {
                using (StreamReader sr = new StreamReader(Utility.GetDailyTaskPath()))
                {
                    taskdescriptions = sr.ReadToEnd();
                    edit.textBox.Text = taskdescriptions;
                    sr.Close();
                }
            }

            // Blocks until the editor closes, so the lists are rebuilt only after the user has
            // finished editing.
            edit.ShowDialog();

            // A cancelled dialog changes neither the file nor any row.
            if (edit.DialogResult == true)
            {
                using (StreamWriter sw = new StreamWriter(Utility.GetDailyTaskPath()))
                {
                    sw.Write(edit.textBox.Text);
                    sw.Close();
                }

                // The captured tasks are put back after the reload, so rows keep their task even
                // when the edited file no longer lists it as a choice.
                string[] sSelections = new string[28];

                GetTaskSelections(sSelections);
                // Clears the item lists before reloading; without it, every existing task and the
                // blank entry would appear twice in each box.
                ClearTask();
                LoadTaskDescription();
                // Restoring after LoadTaskDescription matters, because the reload runs while each
                // row's text is still in place.
                SelectTaskSelections(sSelections);

            }
        }

        /// <summary>
        /// Writes strs[n-1] into the completion text of row n. LoadScreen reads these texts back
        /// right away to decide which rows to lock.
        /// </summary>
        private void SelectCompletedSelections(string[] strs)
        {

            Completed1.Text = strs[0];
            Completed2.Text = strs[1];
            Completed3.Text = strs[2];
            Completed4.Text = strs[3];
            Completed5.Text = strs[4];
            Completed6.Text = strs[5];
            Completed7.Text = strs[6];
            Completed8.Text = strs[7];
            Completed9.Text = strs[8];
            Completed10.Text = strs[9];
            Completed11.Text = strs[10];
            Completed12.Text = strs[11];
            Completed13.Text = strs[12];
            Completed14.Text = strs[13];
            Completed15.Text = strs[14];
            Completed16.Text = strs[15];
            Completed17.Text = strs[16];
            Completed18.Text = strs[17];
            Completed19.Text = strs[18];
            Completed20.Text = strs[19];
            Completed21.Text = strs[20];
            Completed22.Text = strs[21];
            Completed23.Text = strs[22];
            Completed24.Text = strs[23];
            Completed25.Text = strs[24];
            Completed26.Text = strs[25];
            Completed27.Text = strs[26];
            Completed28.Text = strs[27];
        }

        /// <summary>
        /// Copies the completion text of row n into strs[n-1]. In SaveDailyLogs an empty value
        /// here, together with a task and initials, triggers a new stamp.
        /// </summary>
        private void GetCompletedSelections(string[] strs)
        {
            strs[0] = Completed1.Text;
            strs[1] = Completed2.Text;
            strs[2] = Completed3.Text;
            strs[3] = Completed4.Text;
            strs[4] = Completed5.Text;
            strs[5] = Completed6.Text;
            strs[6] = Completed7.Text;
            strs[7] = Completed8.Text;
            strs[8] = Completed9.Text;
            strs[9] = Completed10.Text;
            strs[10] = Completed11.Text;
            strs[11] = Completed12.Text;
            strs[12] = Completed13.Text;
            strs[13] = Completed14.Text;
            strs[14] = Completed15.Text;
            strs[15] = Completed16.Text;
            strs[16] = Completed17.Text;
            strs[17] = Completed18.Text;
            strs[18] = Completed19.Text;
            strs[19] = Completed20.Text;
            strs[20] = Completed21.Text;
            strs[21] = Completed22.Text;
            strs[22] = Completed23.Text;
            strs[23] = Completed24.Text;
            strs[24] = Completed25.Text;
            strs[25] = Completed26.Text;
            strs[26] = Completed27.Text;
            strs[27] = Completed28.Text;
        }

        /// <summary>
        /// Empties every completion text. Clear_Click calls it before saving, so all stamps are
        /// dropped from the stored status and all rows unlock.
        /// </summary>
        private void ClearCompleted()
        {
            Completed1.Text = "";
            Completed2.Text = "";
            Completed3.Text = "";
            Completed4.Text = "";
            Completed5.Text = "";
            Completed6.Text = "";
            Completed7.Text = "";
            Completed8.Text = "";
            Completed9.Text = "";
            Completed10.Text = "";
            Completed11.Text = "";
            Completed12.Text = "";
            Completed13.Text = "";
            Completed14.Text = "";
            Completed15.Text = "";
            Completed16.Text = "";
            Completed17.Text = "";
            Completed18.Text = "";
            Completed19.Text = "";
            Completed20.Text = "";
            Completed21.Text = "";
            Completed22.Text = "";
            Completed23.Text = "";
            Completed24.Text = "";
            Completed25.Text = "";
            Completed26.Text = "";
            Completed27.Text = "";
            Completed28.Text = "";
        }

        /// <summary>
        /// Redraws all 28 rows from the stored status. It passes fresh records to
        /// Utility.ReadDailyStatus, then copies the task, date, comment and initial fields to the
        /// rows in that order. Last it enables or disables each row from its completion text.
        /// </summary>
        private void LoadScreen()
        {
            string[] sSelections = new string[28];
            // Each slot gets its own new TaskRecord before the read, so ReadDailyStatus works on
            // 28 separate, non-null records.
            TaskRecord[] tasks = new TaskRecord[28];
            bool[] bInitial;

            for (int i = 0; i < tasks.Length; i++)
            {
                tasks[i] = new TaskRecord();
            }

            Utility.ReadDailyStatus(tasks);

            //task
            for (int i = 0; i < tasks.Length; i++)
            {
                sSelections[i] = tasks[i].Task;
            }
            // Tasks are set first, then dates, comments and initials. Only the dates feed into the
            // enable step below.
            SelectTaskSelections(sSelections);

            //Date
            for (int i = 0; i < tasks.Length; i++)
            {
                sSelections[i] = tasks[i].Date;
            }
            // The Date field of each record is shown in the row's completion box and serves as its
            // stamp.
            SelectCompletedSelections(sSelections);

            //comment
            for (int i = 0; i < tasks.Length; i++)
            {
                sSelections[i] = tasks[i].Comment;
            }
            SelectCommentsSelections(sSelections);

            //Initial
            for (int i = 0; i < tasks.Length; i++)
            {
                // Each row shows its stored initials, also while a user is signed in, since a save
                // stamps and logs every row with a task and initials and writes back what the
                // screen shows. A signed-in user signs a row by choosing their name.
                sSelections[i] = tasks[i].Initial;
            }

            // All four fields are on screen before the enable step, so that step sees the freshly
            // loaded completion texts.
            SelectInitialsSelections(sSelections);

            //set enabled
            bInitial = new bool[28];

            // A row with a non-empty completion text is disabled, and an empty one is enabled. For
            // example, a stamp in Completed1 gives bInitial[0] = false and locks the task, comment
            // and initials boxes of row 1.
            if (Completed1.Text != "")
            {
                bInitial[0] = false;
            }
            else
            {
                bInitial[0] = true;
            }


            if (Completed2.Text != "")
            {
                bInitial[1] = false;
            }
            else
            {
                bInitial[1] = true;
            }


            if (Completed3.Text != "")
            {
                bInitial[2] = false;
            }
            else
            {
                bInitial[2] = true;
            }


            if (Completed4.Text != "")
            {
                bInitial[3] = false;
            }
            else
            {
                bInitial[3] = true;
            }


            if (Completed5.Text != "")
            {
                bInitial[4] = false;
            }
            else
            {
                bInitial[4] = true;
            }


            if (Completed6.Text != "")
            {
                bInitial[5] = false;
            }
            else
            {
                bInitial[5] = true;
            }


            if (Completed7.Text != "")
            {
                bInitial[6] = false;
            }
            else
            {
                bInitial[6] = true;
            }


            if (Completed8.Text != "")
            {
                bInitial[7] = false;
            }
            else
            {
                bInitial[7] = true;
            }


            if (Completed9.Text != "")
            {
                bInitial[8] = false;
            }
            else
            {
                bInitial[8] = true;
            }


            if (Completed10.Text != "")
            {
                bInitial[9] = false;
            }
            else
            {
                bInitial[9] = true;
            }


            if (Completed11.Text != "")
            {
                bInitial[10] = false;
            }
            else
            {
                bInitial[10] = true;
            }


            if (Completed12.Text != "")
            {
                bInitial[11] = false;
            }
            else
            {
                bInitial[11] = true;
            }


            if (Completed13.Text != "")
            {
                bInitial[12] = false;
            }
            else
            {
                bInitial[12] = true;
            }


            if (Completed14.Text != "")
            {
                bInitial[13] = false;
            }
            else
            {
                bInitial[13] = true;
            }


            if (Completed15.Text != "")
            {
                bInitial[14] = false;
            }
            else
            {
                bInitial[14] = true;
            }


            if (Completed16.Text != "")
            {
                bInitial[15] = false;
            }
            else
            {
                bInitial[15] = true;
            }


            if (Completed17.Text != "")
            {
                bInitial[16] = false;
            }
            else
            {
                bInitial[16] = true;
            }


            if (Completed18.Text != "")
            {
                bInitial[17] = false;
            }
            else
            {
                bInitial[17] = true;
            }


            if (Completed19.Text != "")
            {
                bInitial[18] = false;
            }
            else
            {
                bInitial[18] = true;
            }


            if (Completed20.Text != "")
            {
                bInitial[19] = false;
            }
            else
            {
                bInitial[19] = true;
            }


            if (Completed21.Text != "")
            {
                bInitial[20] = false;
            }
            else
            {
                bInitial[20] = true;
            }


            if (Completed22.Text != "")
            {
                bInitial[21] = false;
            }
            else
            {
                bInitial[21] = true;
            }


            if (Completed23.Text != "")
            {
                bInitial[22] = false;
            }
            else
            {
                bInitial[22] = true;
            }


            if (Completed24.Text != "")
            {
                bInitial[23] = false;
            }
            else
            {
                bInitial[23] = true;
            }


            if (Completed25.Text != "")
            {
                bInitial[24] = false;
            }
            else
            {
                bInitial[24] = true;
            }


            if (Completed26.Text != "")
            {
                bInitial[25] = false;
            }
            else
            {
                bInitial[25] = true;
            }


            if (Completed27.Text != "")
            {
                bInitial[26] = false;
            }
            else
            {
                bInitial[26] = true;
            }


            if (Completed28.Text != "")
            {
                bInitial[27] = false;
            }
            else
            {
                bInitial[27] = true;
            }

            // One array drives all three kinds of box, so a row's comment, initials and task are
            // always locked or unlocked together; the completion boxes themselves are not toggled
            // here.
            CommentsInable(bInitial);
            InitialsInable(bInitial);
            TaskInable(bInitial);

        }

        /// <summary>
        /// Reads all four fields of every row from the screen into the records and stamps each
        /// newly initialled row with the shared MainWindow.sNow time. It also writes one daily log
        /// entry per newly stamped row and then stores the whole status. Callers run LoadScreen
        /// afterwards to show the stamps and lock those rows.
        /// </summary>
        private void SaveDailyLogs()
        {
            string[] sTasks = new string[28];
            string[] sCompleted = new string[28];
            string[] sComments = new string[28];
            string[] sInitials = new string[28];
            TaskRecord[] tasks = new TaskRecord[28];

            for (int i = 0; i < tasks.Length; i++)
            {
                tasks[i] = new TaskRecord();
            }

            // The time is taken once per save, so every row stamped in this save carries the same
            // value.
            MainWindow.sNow = Utility.GetNetTime();
            // The records are filled from storage first, then the task, date, comment and initial
            // fields of every row are overwritten from the screen below.
            Utility.ReadDailyStatus(tasks);

            // All four arrays are read before the loop, so the loop uses only the screen as it was
            // when the save began.
            GetTaskSelections(sTasks);
            GetCompletedSelections(sCompleted);
            GetCommentsSelections(sComments);
            GetInitialsSelections(sInitials);

            for (int i = 0; i < tasks.Length; i++)
            {
                // A row without a task is stored fully blank. Any comment, initials or stamp left
                // on it are dropped, so it is never logged.
                if (sTasks[i] == "")
                {
                    tasks[i].Task = "";
                    tasks[i].Date = "";
                    tasks[i].Comment = "";
                    tasks[i].Initial = "";
                }
                else
                {
                    tasks[i].Task = sTasks[i];
                    tasks[i].Date = sCompleted[i];
                    tasks[i].Comment = sComments[i];
                    tasks[i].Initial = sInitials[i];
                }

                // A row is stamped only once. For example, a task with initials and an empty date
                // gets Date = sNow and one log entry, and on the next save its date is no longer
                // empty, so no new entry is written.
                if (tasks[i].Task != "" && tasks[i].Initial != "" && tasks[i].Date == "")
                {
                    tasks[i].Date = MainWindow.sNow;
                    // The log is written per row as soon as the row is stamped, before the whole
                    // status is stored at the end.
                    Utility.WriteDailyLog(tasks[i]);
                }


            }

            // All 28 records are written back, blank rows included, so the stored status always
            // mirrors the screen after a save.
            Utility.WriteDailyStatus(tasks);
        }

    }


}
