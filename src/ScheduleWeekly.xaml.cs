/*
 * Shows a weekly checklist of 28 rows, each with a task, a completion time, a comment and
 * initials, and keeps it in step with the weekly status kept through Utility. On opening, the
 * comment and task choice lists are read from their text files, and each file is created with two
 * defaults when it is missing. The initials list comes from MainWindow's user data, and LoadScreen
 * copies the stored status into the rows and disables every row that already has a completion
 * time. Each save reads the rows back, blanks any row without a task, stamps and logs each row
 * that has a task and initials but no time, and writes all 28 records. Editing a choice list
 * rewrites its file and rebuilds the matching combo boxes while keeping what the rows showed. The
 * row helpers map row n to array index n-1, so every array passed to them needs at least 28 slots.
 */
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace selroZo
{
    /// <summary>
    /// Interaction logic for ScheduleWeekly.xaml
    /// </summary>
    public partial class ScheduleWeekly : Window
    {
 
        #region Weekly Task

        public ScheduleWeekly()
        {
            // Utility.InitWeeklyStatus is called before anything in this window reads the weekly
            // status.
            Utility.InitWeeklyStatus();
            // The combo boxes and Completed fields only exist after InitializeComponent, so every
            // loader below must run after it.
            InitializeComponent();
            LoadComments();
            LoadInitials();
            LoadTask();
            // LoadScreen runs last so the comment, initials and task item lists are already filled
            // when the stored row texts are placed into the combo boxes.
            LoadScreen();

        }
        /// <summary>
        /// Empties comments, initials and completion times on screen but keeps the tasks, then
        /// saves. Every row with a task is therefore stored with no time, comment or initials, and
        /// because its initials are empty it is not logged. The reload then enables every row,
        /// since none has a time any more.
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            ClearComments();
            ClearInitials();
            ClearCompleted();
            // The save must come after the clears, or the old times and initials would be written
            // back.
            SaveWeeklyLogs();
            LoadScreen();
        }

        /// <summary>
        /// Saving stamps each row that has a task and initials but no time, and the reload that
        /// follows disables those rows because their Completed text is now filled.
        /// </summary>
        private void Record_Click(object sender, RoutedEventArgs e)
        {
            SaveWeeklyLogs();
            LoadScreen();

        }

        /// <summary>
        /// Saves before closing, so closing the window stores the rows and logs newly signed ones
        /// just as Record does.
        /// </summary>
        private void CloseW_Click(object sender, RoutedEventArgs e)
        {
            SaveWeeklyLogs();
            Close();
        }

        /// <summary>
        /// Only adds items and never removes them, so a caller that reloads must first clear the
        /// combo box items, as EditComments_Click does, or every entry would show twice.
        /// </summary>
        private void LoadComments()
        {
            // The empty item comes first so that each row can go back to a blank comment.
            FillComments("");
            if (File.Exists(Utility.GetWeeklyCommentsPath()))
            {
                string sLine;
                using (StreamReader reader = new StreamReader(Utility.GetWeeklyCommentsPath()))
                {
                    // Peek returns -1 at the end of the stream, so this reads every line of the
                    // file.
                    while (reader.Peek() > -1)
                    {
                        sLine = reader.ReadLine();
                        // Only fully empty lines are skipped; a line holding spaces still becomes
                        // an item.
                        if (sLine != "")
                        {
                            FillComments(sLine);
                        }
                    }
                    reader.Close();
                }
            }
            else
            {
                // When the file is missing it is created with two default comments. The same two
                // are added to the lists here so the screen matches the new file, and later loads
                // read them from the file.
                using (StreamWriter objWriter = new StreamWriter(Utility.GetWeeklyCommentsPath()))
                {
                    objWriter.WriteLine("Need Supplies");
                    objWriter.WriteLine("Customer Spill");
                    objWriter.Close();
                }
                FillComments("Need Supplies");
                FillComments("Customer Spill");
            }
        }

        /// <summary>
        /// Adds one entry to the item list of each of the 28 comment combo boxes, so every row
        /// offers the same choices in the same order.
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
        /// Row n takes b[n-1]. The array needs at least 28 entries, or an IndexOutOfRangeException
        /// stops the loop partway, after the earlier rows are already set.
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
        /// Clears only the shown text of each comment box; the item lists stay as they are.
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
        /// Copies each row's comment text into strs, row n into strs[n-1]; the caller supplies an
        /// array with 28 or more slots.
        /// </summary>
        private void GetCommentsSelections(string[] strs)
        {
            strs[0] = CB1Comment.Text;
            strs[1]=CB2Comment.Text;
            strs[2]=CB3Comment.Text;
            strs[3]=CB4Comment.Text;
            strs[4]=CB5Comment.Text;
            strs[5]=CB6Comment.Text;
            strs[6]=CB7Comment.Text;
            strs[7]=CB8Comment.Text;
            strs[8]=CB9Comment.Text;
            strs[9]=CB10Comment.Text;
            strs[10]=CB11Comment.Text;
            strs[11]=CB12Comment.Text;
            strs[12]=CB13Comment.Text;
            strs[13]=CB14Comment.Text;
            strs[14]=CB15Comment.Text;
            strs[15]=CB16Comment.Text;
            strs[16]=CB17Comment.Text;
            strs[17]=CB18Comment.Text;
            strs[18]=CB19Comment.Text;
            strs[19]=CB20Comment.Text;
            strs[20]=CB21Comment.Text;
            strs[21]=CB22Comment.Text;
            strs[22]=CB23Comment.Text;
            strs[23]=CB24Comment.Text;
            strs[24]=CB25Comment.Text;
            strs[25]=CB26Comment.Text;
            strs[26]=CB27Comment.Text;
            strs[27]=CB28Comment.Text;
        }

        /// <summary>
        /// The reverse of GetCommentsSelections: row n shows strs[n-1]. LoadScreen and
        /// EditComments_Click use it to put stored or captured texts back into the rows.
        /// </summary>
        private void SelectCommentsSelections(string[] strs)
        {
            CB1Comment.Text=strs[0];
            CB2Comment.Text=strs[1];
            CB3Comment.Text=strs[2];
            CB4Comment.Text=strs[3];
            CB5Comment.Text=strs[4];
            CB6Comment.Text=strs[5];
            CB7Comment.Text=strs[6];
            CB8Comment.Text=strs[7];
            CB9Comment.Text=strs[8];
            CB10Comment.Text=strs[9];
            CB11Comment.Text=strs[10];
            CB12Comment.Text=strs[11];
            CB13Comment.Text=strs[12];
            CB14Comment.Text=strs[13];
            CB15Comment.Text=strs[14];
            CB16Comment.Text=strs[15];
            CB17Comment.Text=strs[16];
            CB18Comment.Text=strs[17];
            CB19Comment.Text=strs[18];
            CB20Comment.Text=strs[19];
            CB21Comment.Text=strs[20];
            CB22Comment.Text=strs[21];
            CB23Comment.Text=strs[22];
            CB24Comment.Text=strs[23];
            CB25Comment.Text=strs[24];
            CB26Comment.Text=strs[25];
            CB27Comment.Text=strs[26];
            CB28Comment.Text=strs[27];
        }

        /// <summary>
        /// Shows the whole comments file in an EditTextBlock dialog, one choice per line, and on
        /// confirmation rewrites the file and rebuilds all 28 lists.
        /// </summary>
        private void EditComments_Click(object sender, RoutedEventArgs e)
        {
            string sLine;
            EditTextBlock objEditTextBlock = new EditTextBlock();
            objEditTextBlock.textBox.Text = "";
            // When the file is missing the dialog starts empty, and the file is only created if
            // the dialog returns true.
            if (File.Exists(Utility.GetWeeklyCommentsPath()))
            {
                 using(StreamReader sr=new StreamReader(Utility.GetWeeklyCommentsPath()))
                 {
                    sLine=sr.ReadToEnd();
                    objEditTextBlock.textBox.Text=sLine;
                    sr.Close();
                 }
            }
            objEditTextBlock.ShowDialog();
            // DialogResult is a nullable bool, so only an explicit true saves; false or null
            // leaves both the file and the lists unchanged.
            if (objEditTextBlock.DialogResult == true)
            {
                using (StreamWriter s=new StreamWriter(Utility.GetWeeklyCommentsPath()))
                {
                    // The text is written exactly as typed, and blank lines are dropped later by
                    // LoadComments. If the text is empty, the file exists but holds no lines, so
                    // the reload offers only the blank item and the defaults do not come back.
                    s.Write(objEditTextBlock.textBox.Text);
                    s.Close();
                }
                // Each row's comment is captured before the lists are cleared and restored after
                // the reload, so editing the list does not wipe what each row showed.
                string[] strs=new string[28];
                GetCommentsSelections(strs);
                // ClearComments clears only the text, so the items are cleared here before
                // LoadComments fills the lists again.
                ClearComments();
                // Looks up the boxes by the names CB1Comment to CB28Comment, the same controls the
                // helpers above use directly, so the items can be cleared before LoadComments adds
                // them again.
                for (int i = 1; i <= 28; i++) ((ComboBox)FindName("CB" + i + "Comment")).Items.Clear();
                LoadComments();
                // Restoring comes after LoadComments so the rebuilt item lists are in place when
                // the texts are set.
                SelectCommentsSelections(strs);

            }
        }

        /// <summary>
        /// Fills the initials lists with a blank first item, then with names from MainWindow. A
        /// logged-in user gets only their own name, UserNames[UserIDX], so they can sign a row only
        /// as themselves. Otherwise every non-empty name is offered, and when UseInOut is set only
        /// names whose InOut entry is true. Example: with UserNames {"A","","C"} and InOut
        /// {true,true,false}, UseInOut true adds only "A", and UseInOut false adds "A" and "C".
        /// </summary>
        private void LoadInitials()
        {
            FillInitials("");
            if (MainWindow.UserIn)
            {
                FillInitials(MainWindow.UserNames[MainWindow.UserIDX]);
                // The early return keeps the other names out of the list while a user is logged
                // in.
                return;
            }
            // InOut is indexed with the same i as UserNames, so when UseInOut is set it must be at
            // least as long as UserNames.
            for (int i = 0; i < MainWindow.UserNames.Length; i++)
            {
                if (MainWindow.UseInOut)
                {
                    if (MainWindow.InOut[i] && MainWindow.UserNames[i]!="")
                        FillInitials(MainWindow.UserNames[i]);
                }
                else
                {
                    if (MainWindow.UserNames[i] != "")
                        FillInitials(MainWindow.UserNames[i]);
                }
            }

        }

        /// <summary>
        /// Adds one entry to each of the 28 initials lists, so every row offers the same names in
        /// the same order.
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
        /// Row n takes b[n-1]; LoadScreen passes the same array used for comments and tasks, so a
        /// whole row is enabled or disabled together.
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
        /// Clears only the shown initials, not the item lists; Clear_Click relies on this so the
        /// names stay available after a clear.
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
        /// Copies each row's initials into strs[n-1]. SaveWeeklyLogs reads these to decide which
        /// rows count as signed.
        /// </summary>
        private void GetInitialsSelections(string[] strs)
        {
            strs[0] = CB1Initials.Text;
            strs[1]=CB2Initials.Text;
            strs[2]=CB3Initials.Text;
            strs[3]=CB4Initials.Text;
            strs[4]=CB5Initials.Text;
            strs[5]=CB6Initials.Text;
            strs[6]=CB7Initials.Text;
            strs[7]=CB8Initials.Text;
            strs[8]=CB9Initials.Text;
            strs[9]=CB10Initials.Text;
            strs[10]=CB11Initials.Text;
            strs[11]=CB12Initials.Text;
            strs[12]=CB13Initials.Text;
            strs[13]=CB14Initials.Text;
            strs[14]=CB15Initials.Text;
            strs[15]=CB16Initials.Text;
            strs[16]=CB17Initials.Text;
            strs[17]=CB18Initials.Text;
            strs[18]=CB19Initials.Text;
            strs[19]=CB20Initials.Text;
            strs[20]=CB21Initials.Text;
            strs[21]=CB22Initials.Text;
            strs[22]=CB23Initials.Text;
            strs[23]=CB24Initials.Text;
            strs[24]=CB25Initials.Text;
            strs[25]=CB26Initials.Text;
            strs[26]=CB27Initials.Text;
            strs[27]=CB28Initials.Text;
        }

        /// <summary>
        /// Sets row n's initials to strs[n-1]; LoadScreen uses it to show the stored initials.
        /// </summary>
        private void SelectInitialsSelections(string[] strs)
        {
            CB1Initials.Text=strs[0];
            CB2Initials.Text=strs[1];
            CB3Initials.Text=strs[2];
            CB4Initials.Text=strs[3];
            CB5Initials.Text=strs[4];
            CB6Initials.Text=strs[5];
            CB7Initials.Text=strs[6];
            CB8Initials.Text=strs[7];
            CB9Initials.Text=strs[8];
            CB10Initials.Text=strs[9];
            CB11Initials.Text=strs[10];
            CB12Initials.Text=strs[11];
            CB13Initials.Text=strs[12];
            CB14Initials.Text=strs[13];
            CB15Initials.Text=strs[14];
            CB16Initials.Text=strs[15];
            CB17Initials.Text=strs[16];
            CB18Initials.Text=strs[17];
            CB19Initials.Text=strs[18];
            CB20Initials.Text=strs[19];
            CB21Initials.Text=strs[20];
            CB22Initials.Text=strs[21];
            CB23Initials.Text=strs[22];
            CB24Initials.Text=strs[23];
            CB25Initials.Text=strs[24];
            CB26Initials.Text=strs[25];
            CB27Initials.Text=strs[26];
            CB28Initials.Text=strs[27];
        }



        /// <summary>
        /// Works like LoadComments for the task lists: a blank first item, then each non-empty line
        /// of the task file, or two defaults written to a new file when it is missing.
        /// </summary>
        private void LoadTask()
        {
            // The blank item lets a row be set to no task, and SaveWeeklyLogs then stores that row
            // fully blank.
            FillTask("");
            if (File.Exists(Utility.GetWeeklyTaskPath()))
            {
                string sLine;
                using (StreamReader reader = new StreamReader(Utility.GetWeeklyTaskPath()))
                {
                    // Peek returns -1 at the end of the stream, so this reads every line.
                    while (reader.Peek() > -1)
                    {
                        sLine = reader.ReadLine();
                        // Only fully empty lines are skipped, so a line holding spaces becomes a
                        // task that counts as present when saving.
                        if (sLine != "")
                        {
                            FillTask(sLine);
                        }
                    }
                    reader.Close();
                }
            }
            else
            {
                // The defaults are written to the new file and added to the lists, so the screen
                // and the file agree from the first opening.
                using (StreamWriter objWriter = new StreamWriter(Utility.GetWeeklyTaskPath()))
                {
                    objWriter.WriteLine("Sweep Floor");
                    objWriter.WriteLine("Mop Floor");
                    objWriter.Close();
                }
                FillTask("Sweep Floor");
                FillTask("Mop Floor");
            }
        }

        /// <summary>
        /// Adds one entry to each of the 28 task lists, so every row offers the same tasks in the
        /// same order.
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
        /// Row n takes b[n-1]; called with the same array as the comment and initials helpers.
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
        /// Clears only the shown task texts, not their item lists; EditTask_Click clears the items
        /// separately.
        /// </summary>
        private void ClearTask()
        {
            CBTask1.Text = "";
            CBTask2.Text = "";
            CBTask3.Text = "";
            CBTask4.Text = "";
            CBTask5.Text = "";
            CBTask6.Text = "";
            CBTask7.Text = "";
            CBTask8.Text = "";
            CBTask9.Text = "";
            CBTask10.Text = "";
            CBTask11.Text = "";
            CBTask12.Text = "";
            CBTask13.Text = "";
            CBTask14.Text = "";
            CBTask15.Text = "";
            CBTask16.Text = "";
            CBTask17.Text = "";
            CBTask18.Text = "";
            CBTask19.Text = "";
            CBTask20.Text = "";
            CBTask21.Text = "";
            CBTask22.Text = "";
            CBTask23.Text = "";
            CBTask24.Text = "";
            CBTask25.Text = "";
            CBTask26.Text = "";
            CBTask27.Text = "";
            CBTask28.Text = "";
        }

        /// <summary>
        /// Copies each row's task into strs[n-1]. In SaveWeeklyLogs an empty entry here blanks the
        /// whole row.
        /// </summary>
        private void GetTaskSelections(string[] strs)
        {
            strs[0]=CBTask1.Text;
            strs[1]=CBTask2.Text;
            strs[2]=CBTask3.Text;
            strs[3]=CBTask4.Text;
            strs[4]=CBTask5.Text;
            strs[5]=CBTask6.Text;
            strs[6]=CBTask7.Text;
            strs[7]=CBTask8.Text;
            strs[8]=CBTask9.Text;
            strs[9]=CBTask10.Text;
            strs[10]=CBTask11.Text;
            strs[11]=CBTask12.Text;
            strs[12]=CBTask13.Text;
            strs[13]=CBTask14.Text;
            strs[14]=CBTask15.Text;
            strs[15]=CBTask16.Text;
            strs[16]=CBTask17.Text;
            strs[17]=CBTask18.Text;
            strs[18]=CBTask19.Text;
            strs[19]=CBTask20.Text;
            strs[20]=CBTask21.Text;
            strs[21]=CBTask22.Text;
            strs[22]=CBTask23.Text;
            strs[23]=CBTask24.Text;
            strs[24]=CBTask25.Text;
            strs[25]=CBTask26.Text;
            strs[26]=CBTask27.Text;
            strs[27]=CBTask28.Text;
        }

        /// <summary>
        /// Sets row n's task to strs[n-1]; used by LoadScreen and to restore rows after a task list
        /// edit.
        /// </summary>
        private void SelectTaskSelections(string[] strs)
        {
            CBTask1.Text=strs[0];
            CBTask2.Text=strs[1];
            CBTask3.Text=strs[2];
            CBTask4.Text=strs[3];
            CBTask5.Text=strs[4];
            CBTask6.Text=strs[5];
            CBTask7.Text=strs[6];
            CBTask8.Text=strs[7];
            CBTask9.Text=strs[8];
            CBTask10.Text=strs[9];
            CBTask11.Text=strs[10];
            CBTask12.Text=strs[11];
            CBTask13.Text=strs[12];
            CBTask14.Text=strs[13];
            CBTask15.Text=strs[14];
            CBTask16.Text=strs[15];
            CBTask17.Text=strs[16];
            CBTask18.Text=strs[17];
            CBTask19.Text=strs[18];
            CBTask20.Text=strs[19];
            CBTask21.Text=strs[20];
            CBTask22.Text=strs[21];
            CBTask23.Text=strs[22];
            CBTask24.Text=strs[23];
            CBTask25.Text=strs[24];
            CBTask26.Text=strs[25];
            CBTask27.Text=strs[26];
            CBTask28.Text=strs[27];
        }

        /// <summary>
        /// Works like EditComments_Click, but for tasks. The typed task texts are kept across the
        /// reload.
        /// </summary>
        private void EditTask_Click(object sender, RoutedEventArgs e)
        {
            string sLine;
            EditTextBlock objEditTextBlock = new EditTextBlock();
            objEditTextBlock.textBox.Text = "";
            // When the task file is missing the dialog starts empty, and the file is only created
            // if the dialog returns true.
            if (File.Exists(Utility.GetWeeklyTaskPath()))
            {
                using (StreamReader sr = new StreamReader(Utility.GetWeeklyTaskPath()))
                {
                    sLine = sr.ReadToEnd();
                    objEditTextBlock.textBox.Text = sLine;
                    sr.Close();
                }
            }
            objEditTextBlock.ShowDialog();
            // Only an explicit true from the nullable DialogResult saves; otherwise the file and
            // lists stay unchanged.
            if (objEditTextBlock.DialogResult == true)
            {
                using (StreamWriter s = new StreamWriter(Utility.GetWeeklyTaskPath()))
                {
                    // An empty text leaves an existing empty file, so the reload offers only the
                    // blank item and the defaults are not written again.
                    s.Write(objEditTextBlock.textBox.Text);
                    s.Close();
                }
                // Captured before the lists are cleared so the tasks shown in the rows can be put
                // back after the reload.
                string[] strs = new string[28];
                GetTaskSelections(strs);
                ClearTask();
                // The task boxes are named CBTask1 to CBTask28, with the number after the word,
                // unlike the comment boxes.
                for (int i = 1; i <= 28; i++) ((ComboBox)FindName("CBTask" + i)).Items.Clear();
                LoadTask();
                // Restoring after LoadTask means the rebuilt lists are already in place when the
                // texts are set.
                SelectTaskSelections(strs);

            }

        }

        /// <summary>
        /// Row n's Completed text shows strs[n-1], the stored completion time. LoadScreen later
        /// treats a non-empty value as a completed row and disables it.
        /// </summary>
        private void SelectCompletedSelections(string[] strs)
        {
            Completed1.Text = strs[0];
            Completed2.Text=strs[1];
            Completed3.Text=strs[2];
            Completed4.Text=strs[3];
            Completed5.Text=strs[4];
            Completed6.Text=strs[5];
            Completed7.Text=strs[6];
            Completed8.Text=strs[7];
            Completed9.Text=strs[8];
            Completed10.Text=strs[9];
            Completed11.Text=strs[10];
            Completed12.Text=strs[11];
            Completed13.Text=strs[12];
            Completed14.Text=strs[13];
            Completed15.Text=strs[14];
            Completed16.Text=strs[15];
            Completed17.Text=strs[16];
            Completed18.Text=strs[17];
            Completed19.Text=strs[18];
            Completed20.Text=strs[19];
            Completed21.Text=strs[20];
            Completed22.Text=strs[21];
            Completed23.Text=strs[22];
            Completed24.Text=strs[23];
            Completed25.Text=strs[24];
            Completed26.Text=strs[25];
            Completed27.Text=strs[26];
            Completed28.Text=strs[27];

        }

        /// <summary>
        /// Copies each row's Completed text into strs[n-1]; SaveWeeklyLogs only stamps a new time
        /// where this is empty.
        /// </summary>
        private void GetCompletedSelections(string[] strs)
        {
            strs[0]=Completed1.Text;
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
        /// Blanking these texts does not enable rows by itself; the enabled state is only worked
        /// out again in LoadScreen.
        /// </summary>
        private void ClearCompleted()
        {
            Completed1.Text="";
            Completed2.Text="";
            Completed3.Text="";
            Completed4.Text="";
            Completed5.Text="";
            Completed6.Text="";
            Completed7.Text="";
            Completed8.Text="";
            Completed9.Text="";
            Completed10.Text="";
            Completed11.Text="";
            Completed12.Text="";
            Completed13.Text="";
            Completed14.Text="";
            Completed15.Text="";
            Completed16.Text="";
            Completed17.Text="";
            Completed18.Text="";
            Completed19.Text="";
            Completed20.Text="";
            Completed21.Text="";
            Completed22.Text="";
            Completed23.Text="";
            Completed24.Text="";
            Completed25.Text="";
            Completed26.Text="";
            Completed27.Text="";
            Completed28.Text="";

        }

        /// <summary>
        /// Fills all 28 rows from the stored weekly status and then enables or disables each row by
        /// whether it has a completion time.
        /// </summary>
        private void LoadScreen()
        {
            string[] strs = new string[28];
            TaskRecord[] tasks = new TaskRecord[28];

            // Each slot gets a new TaskRecord so that ReadWeeklyStatus has 28 instances to fill.
            for (int i = 0; i < tasks.Length; i++)
                tasks[i] = new TaskRecord();
            Utility.ReadWeeklyStatus(tasks);

            // One strs array is reused for each column in turn, and every pass overwrites all 28
            // slots before the matching Select helper reads them.
            for (int i = 0; i < tasks.Length; i++)
                strs[i] = tasks[i].Task;
            SelectTaskSelections(strs);

            for (int i = 0; i < tasks.Length; i++)
                strs[i] = tasks[i].Date;
            SelectCompletedSelections(strs);

            for (int i = 0; i < tasks.Length; i++)
                strs[i] = tasks[i].Comment;
            SelectCommentsSelections(strs);

            // Each row shows its stored initials, also while a user is logged in, since a save
            // stamps and logs every row with a task and initials and writes back what the screen
            // shows. A logged-in user signs a row by choosing their name, the only one offered.
            for (int i = 0; i < tasks.Length; i++)
            {
                strs[i] = tasks[i].Initial;
            }
            SelectInitialsSelections(strs);

            // b[n-1] is true only when row n has no completion time. Example: if Completed5 holds
            // a time, then b[4] is false and row 5's task, comment and initials boxes are
            // disabled, while rows without a time stay editable.
            bool[] b = new bool[28];
            if (Completed1.Text != "")
                b[0] = false;
            else
                b[0] = true;
            if (Completed2.Text != "")
                b[1] = false;
            else
                b[1] = true;
            if (Completed3.Text != "")
                b[2] = false;
            else
                b[2] = true;
            if (Completed4.Text != "")
                b[3] = false;
            else
                b[3] = true;
            if (Completed5.Text != "")
                b[4] = false;
            else
                b[4] = true;
            if (Completed6.Text != "")
                b[5] = false;
            else
                b[5] = true;
            if (Completed7.Text != "")
                b[6] = false;
            else
                b[6] = true;
            if (Completed8.Text != "")
                b[7] = false;
            else
                b[7] = true;
            if (Completed9.Text != "")
                b[8] = false;
            else
                b[8] = true;
            if (Completed10.Text != "")
                b[9] = false;
            else
                b[9] = true;
            if (Completed11.Text != "")
                b[10] = false;
            else
                b[10] = true;
            if (Completed12.Text != "")
                b[11] = false;
            else
                b[11] = true;
            if (Completed13.Text != "")
                b[12] = false;
            else
                b[12] = true;
            if (Completed14.Text != "")
                b[13] = false;
            else
                b[13] = true;
            if (Completed15.Text != "")
                b[14] = false;
            else
                b[14] = true;
            if (Completed16.Text != "")
                b[15] = false;
            else
                b[15] = true;
            if (Completed17.Text != "")
                b[16] = false;
            else
                b[16] = true;
            if (Completed18.Text != "")
                b[17] = false;
            else
                b[17] = true;
            if (Completed19.Text != "")
                b[18] = false;
            else
                b[18] = true;
            if (Completed20.Text != "")
                b[19] = false;
            else
                b[19] = true;
            if (Completed21.Text != "")
                b[20] = false;
            else
                b[20] = true;
            if (Completed22.Text != "")
                b[21] = false;
            else
                b[21] = true;
            if (Completed23.Text != "")
                b[22] = false;
            else
                b[22] = true;
            if (Completed24.Text != "")
                b[23] = false;
            else
                b[23] = true;
            if (Completed25.Text != "")
                b[24] = false;
            else
                b[24] = true;
            if (Completed26.Text != "")
                b[25] = false;
            else
                b[25] = true;
            if (Completed27.Text != "")
                b[26] = false;
            else
                b[26] = true;
            if (Completed28.Text != "")
                b[27] = false;
            else
                b[27] = true;
            // The same array goes to all three helpers, so each row's three combo boxes always
            // share one enabled state.
            CommentsInable(b);
            InitialsInable(b);
            TaskInable(b);

        }
        /// <summary>
        /// Reads the 28 rows from the screen, stamps and logs newly signed rows, and writes every
        /// row to the weekly status; it does not refresh the screen, so callers that stay open
        /// follow it with LoadScreen.
        /// </summary>
        private void SaveWeeklyLogs()
        {
            string[] strT = new string[28];
            string[] strD = new string[28];
            string[] strC = new string[28];
            string[] strI = new string[28];

            TaskRecord[] tasks = new TaskRecord[28];
            for (int i = 0; i < tasks.Length; i++)
                tasks[i] = new TaskRecord();
            // The time is fetched once before the loop, so every row stamped in one save gets the
            // same value, which is also kept in the shared MainWindow.sNow.
            MainWindow.sNow = Utility.GetNetTime();
            // The stored records are read first, but for every row all four fields below are then
            // replaced from the screen.
            Utility.ReadWeeklyStatus(tasks);
            GetTaskSelections(strT);
            GetCompletedSelections(strD);
            GetCommentsSelections(strC);
            GetInitialsSelections(strI);

            for (int i = 0; i < tasks.Length; i++)
            {
                // A row without a task is stored fully blank, dropping any comment, initials or
                // time it showed.
                if (strT[i] == "")
                {
                    tasks[i].Task = "";
                    tasks[i].Date = "";
                    tasks[i].Comment = "";
                    tasks[i].Initial = "";

                }
                else
                {
                    // Disabled rows are read here too, so a completed row keeps its Date and is
                    // written back unchanged.
                    tasks[i].Task = strT[i];
                    tasks[i].Date = strD[i];
                    tasks[i].Comment = strC[i];
                    tasks[i].Initial = strI[i];

                }

                // A row is stamped and logged once: only when it has a task and initials and no
                // time yet. Example: task "Mop Floor" with initials chosen and Completed empty
                // gets Date = sNow and one WriteWeeklyLog call. With no initials it is saved
                // without a time and stays editable, and a row that already has a time is not
                // logged again.
                if (tasks[i].Task != "" && tasks[i].Initial != "" && tasks[i].Date == "")
                {
                    tasks[i].Date = MainWindow.sNow;
                    Utility.WriteWeeklyLog(tasks[i]);

                }
                

            }
            
            // Written after the loop so the new times are included; all 28 records are written
            // every time, blank rows too.
            Utility.WriteWeeklyStatus(tasks);

          
        }



        #endregion

       
    }
}
