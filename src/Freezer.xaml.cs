/*
 * Runs a window of twelve rows for recording fridge, freezer and chill display temperatures. Each
 * row has a description, a temperature, a comment, initials, and the last recorded time and
 * temperature. LoadScreen reads stored status through Utility.ReadFFStatus into twelve FridgeLog
 * objects and copies each field into the matching row. SaveLog reads the rows back, logs each
 * complete row through Utility.WriteFFLog, moves its reading into the last-time and
 * last-temperature fields, and stores the status again. The description and comment choice lists
 * come from text files that are created with defaults when absent and can be edited in an
 * EditTextBlock dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace selroZo
{
    public partial class Freezer : Window
    {
        // ========================================================================================================================================== //
        public Freezer()
        {
            // The status setup runs before the controls exist and before the first LoadScreen
            // reads the status back.
            Utility.InitFFStatus();

            InitializeComponent();

            // The three choice lists are filled before LoadScreen sets each box's text, so the
            // boxes already hold their items when the stored values are set.
            LoadComments();
            LoadDescriptions();
            LoadInitials();

            LoadScreen();
        }

        // ========================================================================================================================================== //
        private void bt_Close_Click(object sender, RoutedEventArgs e)
        {
            // Saving before closing means a complete row is logged and a partly filled row is kept
            // in the status, even when the user only closes the window.
            SaveLog();
            Close();
        }

        // ========================================================================================================================================== //
        private void bt_Record_Click(object sender, RoutedEventArgs e)
        {
            // Reloading after the save shows each recorded reading in its last-check fields and
            // clears its temperature box.
            SaveLog();
            LoadScreen();
        }

        /// <summary>
        /// Fills every row from the stored status, one field at a time across all twelve rows,
        /// reusing one scratch array for each pass.
        /// </summary>
        private void LoadScreen()
        {
            string[] strs = new string[12];
            FridgeLog[] arLog = new FridgeLog[12];

            for (int i = 0; i < 12; i++)
            {
                arLog[i] = new FridgeLog();
            }

            // The message label shows the shared MainWindow.FFMsg text each time the screen is
            // loaded.
            lb_Message.Content = MainWindow.FFMsg;

            // The twelve freshly built entries are passed to the status reader, and their fields
            // are then read back below.
            Utility.ReadFFStatus(arLog);

            for (int i = 0; i < 12; i++)
            {
                strs[i] = arLog[i].Desc;
            }
            SelectDescriptionsSelections(strs);

            for (int i = 0; i < 12; i++)
            {
                // An empty stored time stays empty; any other value is parsed and written out
                // again in the default DateTime format.
                if (arLog[i].LastTime != "")
                {
                    DateTime dt = DateTime.Parse(arLog[i].LastTime);
                    strs[i] = dt.ToString();
                }
                else
                {
                    strs[i] = "";
                }
            }
            // These strings are what the last-check boxes show, and SaveLog later reads them back
            // as the stored last time.
            SetLastTimeSelections(strs);

            for (int i = 0; i < 12; i++)
            {
                strs[i] = arLog[i].LastTemp;
            }
            SetLastTempSelections(strs);

            for (int i = 0; i < 12; i++)
            {
                strs[i] = arLog[i].Temp;
            }
            SetTempSelections(strs);

            for (int i = 0; i < 12; i++)
            {
                strs[i] = arLog[i].Comments;
            }
            SelectCommentsSelections(strs);

            for (int i = 0; i < 12; i++)
            {
                // With a user logged in, every row shows that user's name whatever initials were
                // stored, matching LoadInitials, which offers only that name.
                if (MainWindow.UserIn)
                {
                    strs[i] = MainWindow.UserNames[MainWindow.UserIDX];
                }
                else
                {
                    strs[i] = arLog[i].Initial;
                }
            }
            SelectInitialsSelections(strs);
        }

        /// <summary>
        /// Rebuilds the status from the screen, logs each complete row, and writes the whole status
        /// back in one call.
        /// </summary>
        private void SaveLog()
        {
            string[] desc = new string[12];
            string[] temps = new string[12];
            string[] last_temps = new string[12];
            string[] comments = new string[12];
            string[] initials = new string[12];
            string[] last_checks = new string[12];

            FridgeLog[] arLog = new FridgeLog[12];

            for (int i = 0; i < 12; i++)
            {
                arLog[i] = new FridgeLog();
            }

            // The time is fetched once, so every row logged in one save gets the same timestamp.
            MainWindow.sNow = Utility.GetNetTime();
            // Fields the loop below does not set keep the values read here.
            Utility.ReadFFStatus(arLog);

            GetCommentsSelections(comments);
            GetInitialsSelections(initials);
            GetDescriptionsSelections(desc);
            GetTempSelections(temps);
            GetLastTempSelections(last_temps);
            GetLastTimeSelections(last_checks);

            // Each row's screen values are copied in first, so an incomplete row is stored exactly
            // as typed and shows again on the next load.
            for (int i = 0; i < 12; i++)
            {
                arLog[i].Comments = comments[i];
                arLog[i].Desc = desc[i];
                arLog[i].Initial = initials[i];
                arLog[i].LastTemp = last_temps[i];
                arLog[i].LastTime = last_checks[i];
                arLog[i].Temp = temps[i];

                // A row is complete only when its description, temperature and initials are all
                // non-empty; a comment is optional.
                if (desc[i] != "" && temps[i] != "" && initials[i] != "")
                {
                    arLog[i].Time = MainWindow.sNow;
                    arLog[i].Temp = temps[i];
                    arLog[i].Desc = desc[i];
                    arLog[i].Comments = comments[i];
                    arLog[i].Initial = initials[i];

                    // One log entry is written per complete row, carrying the shared time,
                    // temperature, description, comment and initials.
                    Utility.WriteFFLog(arLog[i]);

                    // For example, a row with description Freezer 3, temperature -18 and initials
                    // AB is logged, then gets LastTime set to sNow and LastTemp to -18, while its
                    // Time, Temp and Comments are cleared in the stored status.
                    arLog[i].LastTime = arLog[i].Time;
                    arLog[i].LastTemp = arLog[i].Temp;
                    arLog[i].Time = "";
                    arLog[i].Temp = "";
                    arLog[i].Comments = "";
                }
            }
            Utility.WriteFFStatus(arLog);
        }

        // ========================================================================================================================================== //
        private void LoadComments()
        {
            // The empty first item lets a row be left without a comment.
            FillComments("");

            // Each non-empty line of the comments file becomes one choice; blank lines are
            // skipped.
            if (File.Exists(Utility.GetFFCommentsPath()))
            {
                string strLine;
                StreamReader sr = new StreamReader(Utility.GetFFCommentsPath());

                while (sr.Peek() > -1)
                {
                    strLine = sr.ReadLine();

                    if (strLine != "")
                    {
                        FillComments(strLine);
                    }
                }

                sr.Close();
            }
            else // go create a list of comments for them
            {
                // When no comments file exists, one is written with two default comments, and the
                // same two are added to the boxes.
                StreamWriter sw = new StreamWriter(Utility.GetFFCommentsPath());

                sw.WriteLine("Made Adjustment");
                sw.WriteLine("Door Left Open");

                sw.Close();

                FillComments("Made Adjustment");
                FillComments("Door Left Open");
            }
        }

        /// <summary>
        /// Adds the same entry to all twelve comment boxes, so every row offers an identical list.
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
        /// Index 0 holds row 1's comment and index 11 holds row 12's; the array must have at least
        /// twelve slots.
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

        /// <summary>
        /// Opens the whole comments file as one block of text and, on OK, writes the edited text
        /// back unchanged.
        /// </summary>
        private void EditComments_Click(object sender, RoutedEventArgs e)
        {
            string strOldComments;
            EditTextBlock editwindow = new EditTextBlock();
            editwindow.textBox.Text = "";


            if (File.Exists(Utility.GetFFCommentsPath()))
            {
                StreamReader sr = new StreamReader(Utility.GetFFCommentsPath());
                strOldComments = sr.ReadToEnd();

                editwindow.textBox.Text = strOldComments;

                sr.Close();
            }

            editwindow.ShowDialog();

            if (editwindow.DialogResult == true)
            {
                string[] strs;

                // If the user empties the text, the file still exists, so LoadComments later finds
                // it and offers only the empty choice without adding the defaults again.
                StreamWriter sw = new StreamWriter(Utility.GetFFCommentsPath());
                sw.Write(editwindow.textBox.Text);
                sw.Close();

                strs = new string[12];
                // The rows' current comments are read before the lists are cleared and put back
                // after the reload, so each row keeps the text it showed.
                GetCommentsSelections(strs);
                ClearComments();
                LoadComments();
                SelectCommentsSelections(strs);
            }
        }

        // ========================================================================================================================================== //
        private void LoadInitials()
        {
            // The empty first item lets a row be left without initials.
            FillInitials("");

            if (MainWindow.UserIn)
            {
                // With a user logged in, a zero-pixel width hides the initials column, and that
                // user's name is the only choice besides the empty one.
                GridLength len = new GridLength(0, GridUnitType.Pixel);

                Col_Initials.Width = len;

                FillInitials(MainWindow.UserNames[MainWindow.UserIDX]);
            }
            else
            {
                for (int i = 0; i < MainWindow.UserNames.Length; i++)
                {
                    // When MainWindow.UseInOut is set, only names whose entry at the same index in
                    // MainWindow.InOut is true are offered; for example, with names A, B and C and
                    // InOut false for B, the list is empty, A and C.
                    if (MainWindow.UseInOut)
                    {
                        if (MainWindow.InOut[i] && MainWindow.UserNames[i] != "")
                        {
                            FillInitials(MainWindow.UserNames[i]);
                        }
                    }
                    else
                    {
                        // Without the in/out filter, every non-empty name is offered, in the order
                        // of MainWindow.UserNames.
                        if (MainWindow.UserNames[i] != "")
                        {
                            FillInitials(MainWindow.UserNames[i]);
                        }
                    }
                }
            }
        }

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
        /// Sets row 1's initials from index 0 through row 12's from index 11.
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

        /// <summary>
        /// Fills index 0 from row 1's initials through index 11 from row 12's; SaveLog needs these
        /// non-empty to treat a row as complete.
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

        // ========================================================================================================================================== //
        private void LoadDescriptions()
        {
            // The empty first item lets a row be left without a description, and such a row is
            // never logged.
            FillDescriptions("");

            // Each non-empty line of the descriptions file becomes one choice; blank lines are
            // skipped.
            if (File.Exists(Utility.GetFFDescriptionsPath()))
            {
                string strLine;
                StreamReader sr = new StreamReader(Utility.GetFFDescriptionsPath());

                while (sr.Peek() > -1)
                {
                    strLine = sr.ReadLine();

                    if (strLine != "")
                    {
                        FillDescriptions(strLine);
                    }
                }

                sr.Close();
            }
            else // create a list of descriptions for them
            {
                // When no descriptions file exists, one is written with twelve default names, one
                // for each row.
                StreamWriter sw = new StreamWriter(Utility.GetFFDescriptionsPath());

                sw.WriteLine("Freezer 1");
                sw.WriteLine("Freezer 2");
                sw.WriteLine("Freezer 3");
                sw.WriteLine("Freezer 4");
                sw.WriteLine("Refrigerators 1");
                sw.WriteLine("Refrigerators 2");
                sw.WriteLine("Refrigerators 3");
                sw.WriteLine("Refrigerators 4");
                sw.WriteLine("Chill Display 1");
                sw.WriteLine("Chill Display 2");
                sw.WriteLine("Chill Display 3");
                sw.WriteLine("Chill Display 4");

                sw.Close();

                // The empty first item has already been added above, so the lists are cleared
                // before the file just written is loaded.
                ClearDescriptions();
                // The second call finds the file just written and takes the reading branch, so the
                // lists end up as the empty item followed by the twelve defaults.
                LoadDescriptions();
            }
        }

        /// <summary>
        /// Adds the same entry to all twelve description boxes, so every row offers an identical
        /// list.
        /// </summary>
        private void FillDescriptions(string sDescriptions)
        {
            CBDesc1.Items.Add(sDescriptions);
            CBDesc2.Items.Add(sDescriptions);
            CBDesc3.Items.Add(sDescriptions);
            CBDesc4.Items.Add(sDescriptions);
            CBDesc5.Items.Add(sDescriptions);
            CBDesc6.Items.Add(sDescriptions);
            CBDesc7.Items.Add(sDescriptions);
            CBDesc8.Items.Add(sDescriptions);
            CBDesc9.Items.Add(sDescriptions);
            CBDesc10.Items.Add(sDescriptions);
            CBDesc11.Items.Add(sDescriptions);
            CBDesc12.Items.Add(sDescriptions);
        }

        private void ClearDescriptions()
        {
            CBDesc1.Items.Clear();
            CBDesc2.Items.Clear();
            CBDesc3.Items.Clear();
            CBDesc4.Items.Clear();
            CBDesc5.Items.Clear();
            CBDesc6.Items.Clear();
            CBDesc7.Items.Clear();
            CBDesc8.Items.Clear();
            CBDesc9.Items.Clear();
            CBDesc10.Items.Clear();
            CBDesc11.Items.Clear();
            CBDesc12.Items.Clear();
        }

        /// <summary>
        /// Index 0 holds row 1's description and index 11 holds row 12's; the array must have at
        /// least twelve slots.
        /// </summary>
        private void GetDescriptionsSelections(string[] strs)
        {
            strs[0] = CBDesc1.Text;
            strs[1] = CBDesc2.Text;
            strs[2] = CBDesc3.Text;
            strs[3] = CBDesc4.Text;
            strs[4] = CBDesc5.Text;
            strs[5] = CBDesc6.Text;
            strs[6] = CBDesc7.Text;
            strs[7] = CBDesc8.Text;
            strs[8] = CBDesc9.Text;
            strs[9] = CBDesc10.Text;
            strs[10] = CBDesc11.Text;
            strs[11] = CBDesc12.Text;
        }

        /// <summary>
        /// Sets each row's description text from the matching index, from row 1 at index 0 to row
        /// 12 at index 11.
        /// </summary>
        private void SelectDescriptionsSelections(string[] strs)
        {
            CBDesc1.Text = strs[0];
            CBDesc2.Text = strs[1];
            CBDesc3.Text = strs[2];
            CBDesc4.Text = strs[3];
            CBDesc5.Text = strs[4];
            CBDesc6.Text = strs[5];
            CBDesc7.Text = strs[6];
            CBDesc8.Text = strs[7];
            CBDesc9.Text = strs[8];
            CBDesc10.Text = strs[9];
            CBDesc11.Text = strs[10];
            CBDesc12.Text = strs[11];
        }

        /// <summary>
        /// Edits the descriptions file as one block of text in the same way EditComments_Click
        /// edits the comments file.
        /// </summary>
        private void bt_Description_Click(object sender, RoutedEventArgs e)
        {
            string strLine;

            EditTextBlock editwindow = new EditTextBlock();
            editwindow.textBox.Text = "";

            if (File.Exists(Utility.GetFFDescriptionsPath()))
            {
                StreamReader sr = new StreamReader(Utility.GetFFDescriptionsPath());
                strLine = sr.ReadToEnd();

                editwindow.textBox.Text = strLine;

                sr.Close();
            }

            editwindow.ShowDialog();

            if (editwindow.DialogResult == true)
            {
                string[] strs;

                StreamWriter sw = new StreamWriter(Utility.GetFFDescriptionsPath());
                sw.Write(editwindow.textBox.Text);
                sw.Close();

                strs = new string[12];
                // The rows' descriptions are read before the lists are cleared and restored after
                // the reload, so each row keeps its text even when the edited file no longer lists
                // it.
                GetDescriptionsSelections(strs);
                ClearDescriptions();
                LoadDescriptions();
                SelectDescriptionsSelections(strs);
            }
        }

        // ========================================================================================================================================== //
        private void bt_Help_Click(object sender, RoutedEventArgs e)
        {
            // Shows fixed guidance text only and changes no data.
            MessageBox.Show("This record is used for recording temperatures of " +
                            "fridges, freezers or Chill Displays.  It's recommended that the temperatures " +
                            "are checked at least once per day." + "\r\n" +
                            "Wash and disinfect the probe before and after use.");
        }

        /// <summary>
        /// Sets each row's last-check text from the matching index; LoadScreen passes reformatted
        /// times or empty strings.
        /// </summary>
        private void SetLastTimeSelections(string[] strs)
        {
            TBLastCheck1.Text = strs[0];
            TBLastCheck2.Text = strs[1];
            TBLastCheck3.Text = strs[2];
            TBLastCheck4.Text = strs[3];
            TBLastCheck5.Text = strs[4];
            TBLastCheck6.Text = strs[5];
            TBLastCheck7.Text = strs[6];
            TBLastCheck8.Text = strs[7];
            TBLastCheck9.Text = strs[8];
            TBLastCheck10.Text = strs[9];
            TBLastCheck11.Text = strs[10];
            TBLastCheck12.Text = strs[11];
        }

        /// <summary>
        /// Reads the shown last-check texts back so SaveLog can store them as LastTime, unchanged
        /// for rows not logged in that save.
        /// </summary>
        private void GetLastTimeSelections(string[] strs)
        {
            strs[0] = TBLastCheck1.Text;
            strs[1] = TBLastCheck2.Text;
            strs[2] = TBLastCheck3.Text;
            strs[3] = TBLastCheck4.Text;
            strs[4] = TBLastCheck5.Text;
            strs[5] = TBLastCheck6.Text;
            strs[6] = TBLastCheck7.Text;
            strs[7] = TBLastCheck8.Text;
            strs[8] = TBLastCheck9.Text;
            strs[9] = TBLastCheck10.Text;
            strs[10] = TBLastCheck11.Text;
            strs[11] = TBLastCheck12.Text;
        }

        /// <summary>
        /// Sets each row's temperature box from the stored, not yet recorded temperature, which is
        /// empty after a row has been logged.
        /// </summary>
        private void SetTempSelections(string[] strs)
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

        /// <summary>
        /// Reads the temperature boxes as typed; SaveLog uses them only to check that they are not
        /// empty and stores them without parsing.
        /// </summary>
        private void GetTempSelections(string[] strs)
        {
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
        /// Sets each row's last temperature from the stored value, which SaveLog copies from the
        /// temperature each time a row is logged.
        /// </summary>
        private void SetLastTempSelections(string[] strs)
        {
            TBLastTemp1.Text = strs[0];
            TBLastTemp2.Text = strs[1];
            TBLastTemp3.Text = strs[2];
            TBLastTemp4.Text = strs[3];
            TBLastTemp5.Text = strs[4];
            TBLastTemp6.Text = strs[5];
            TBLastTemp7.Text = strs[6];
            TBLastTemp8.Text = strs[7];
            TBLastTemp9.Text = strs[8];
            TBLastTemp10.Text = strs[9];
            TBLastTemp11.Text = strs[10];
            TBLastTemp12.Text = strs[11];
        }

        /// <summary>
        /// Reads the shown last temperatures back so an unlogged row keeps its previous value in
        /// the stored status.
        /// </summary>
        private void GetLastTempSelections(string[] strs)
        {
            strs[0] = TBLastTemp1.Text;
            strs[1] = TBLastTemp2.Text;
            strs[2] = TBLastTemp3.Text;
            strs[3] = TBLastTemp4.Text;
            strs[4] = TBLastTemp5.Text;
            strs[5] = TBLastTemp6.Text;
            strs[6] = TBLastTemp7.Text;
            strs[7] = TBLastTemp8.Text;
            strs[8] = TBLastTemp9.Text;
            strs[9] = TBLastTemp10.Text;
            strs[10] = TBLastTemp11.Text;
            strs[11] = TBLastTemp12.Text;
        }
    }
}
