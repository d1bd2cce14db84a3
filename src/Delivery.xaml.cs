/*
 * Drives a window of twelve delivery rows, each with food, batch, customer, use-by, temperature,
 * separation, comment and initials fields. The pick lists for food, customer, comment and
 * separation are read from text files at Utility paths, and each file is created with default
 * lines when it is absent. Each of these lists can be rewritten as raw text in an EditTextBlock
 * dialog, after which the lists are cleared and reloaded and each row's selection is put back.
 * Initials lists are built from MainWindow's user names rather than a file. LoadScreen restores
 * the rows from stored status; SaveDeliveryLogs reads the rows back, logs every complete row,
 * saves all twelve rows as status, and reloads the screen when something was logged.
 */
using System.Windows;
using System.Windows.Controls;

using System.IO;

namespace selroZo
{
    /// <summary>
    /// Interaction logic for Delivery.xaml
    /// </summary>
    public partial class Delivery : Window
    {
        public Delivery()
        {
            // InitDFStatus runs first, ahead of building the controls and ahead of the
            // ReadDFStatus call that LoadScreen makes at the end of construction.
            Utility.InitDFStatus();

            InitializeComponent();

            // The pick lists are filled before LoadScreen applies the stored row values, so those
            // values are set on combo boxes that already hold their entries.
            LoadDeliveryFood();
            LoadComments();
            LoadSeparation();
            LoadCustomers();
            LoadInitials();

            LoadScreen();
        }

        /// <summary>
        /// Saves with bMessage false, so closing never shows the missing-fields message; rows are
        /// still saved to status, and complete rows are logged before the window closes.
        /// </summary>
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            SaveDeliveryLogs(false);
            this.Close();
        }

        /// <summary>
        /// Saves with bMessage true: if no row is complete, a message box says so, and the typed
        /// values stay on screen and in status.
        /// </summary>
        private void Record_Click(object sender, RoutedEventArgs e)
        {
            SaveDeliveryLogs(true);
        }

        /// <summary>
        /// This empties the pick lists of every list-backed column, which blanks their rows, and
        /// clears use-by and temperature text, then fills the pick lists again. Batch text is left
        /// as it is.
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // Every Clear call comes before any Load call because each Load method only appends to
            // its lists; loading without clearing first would leave each entry listed twice.
            ClearCustomer();
            ClearUseBy();
            ClearTemp();
            ClearInitials();
            ClearComments();
            ClearDeliveryFood();
            ClearSeparation();
            // The lists are refilled from their files, so edits made through the Edit buttons show
            // up; LoadScreen is not called here, so the stored status is not brought back onto the
            // rows.
            LoadDeliveryFood();
            LoadComments();
            LoadSeparation();
            LoadCustomers();
            LoadInitials();
        }

        // Batch
        private void SelectBatchSelections(string[] strs)
        {
            // Index i of strs goes to row i + 1, so strs must hold at least twelve entries or an
            // IndexOutOfRangeException is thrown; the same row mapping holds for every Select and
            // Get method in this class.
            Batch1.Text = strs[0];
            Batch2.Text = strs[1];
            Batch3.Text = strs[2];
            Batch4.Text = strs[3];
            Batch5.Text = strs[4];
            Batch6.Text = strs[5];
            Batch7.Text = strs[6];
            Batch8.Text = strs[7];
            Batch9.Text = strs[8];
            Batch10.Text = strs[9];
            Batch11.Text = strs[10];
            Batch12.Text = strs[11];
        }
        private void GetBatchSelections(string[] strs)
        {
            // Fills the caller's array in place rather than returning one; SaveDeliveryLogs and
            // the Edit handlers each pass a fresh twelve-entry array.
            strs[0] = Batch1.Text;
            strs[1] = Batch2.Text;
            strs[2] = Batch3.Text;
            strs[3] = Batch4.Text;
            strs[4] = Batch5.Text;
            strs[5] = Batch6.Text;
            strs[6] = Batch7.Text;
            strs[7] = Batch8.Text;
            strs[8] = Batch9.Text;
            strs[9] = Batch10.Text;
            strs[10] = Batch11.Text;
            strs[11] = Batch12.Text;
        }

        // Customers

        private void LoadCustomers()
        {
            // A blank first entry goes into every customer list so that a row can be left with no
            // customer.
            FillCustomer("");

            // Each non-empty line of the file becomes one entry, in file order; duplicate lines
            // give duplicate entries, and a line of only spaces is kept, because only exact empty
            // strings are skipped.
            if (File.Exists(Utility.GetCustomersPath()))
            {
                string line;
                using (StreamReader reader = new StreamReader(Utility.GetCustomersPath()))
                {
                    // Peek returns -1 at the end of the stream, so the loop stops after the last
                    // line, including a last line with no trailing newline.
                    while (reader.Peek() > -1)
                    {
                        line = reader.ReadLine();
                        if (line != "")
                            FillCustomer(line);
                    }
                    reader.Close();
                }
            }
            else
            {
                // When the file is missing, it is created with one default customer, and the same
                // name is added to the lists so the screen matches the new file.
                using (StreamWriter sr = new StreamWriter(Utility.GetCustomersPath()))
                {
                    sr.WriteLine("Customer 1");

                    sr.Close();
                }

                FillCustomer("Customer 1");
            }
        }

        /// <summary>
        /// Adds the same value to all twelve customer combo boxes, keeping their lists identical;
        /// it does not check for duplicates.
        /// </summary>
        private void FillCustomer(string Customer)
        {
            CBCustomer1.Items.Add(Customer);
            CBCustomer2.Items.Add(Customer);
            CBCustomer3.Items.Add(Customer);
            CBCustomer4.Items.Add(Customer);
            CBCustomer5.Items.Add(Customer);
            CBCustomer6.Items.Add(Customer);
            CBCustomer7.Items.Add(Customer);
            CBCustomer8.Items.Add(Customer);
            CBCustomer9.Items.Add(Customer);
            CBCustomer10.Items.Add(Customer);
            CBCustomer11.Items.Add(Customer);
            CBCustomer12.Items.Add(Customer);
        }
        /// <summary>
        /// Empties the item lists only; a caller that wants the selections back must read them
        /// first, as EditCustomer_Click does.
        /// </summary>
        private void ClearCustomer()
        {
            CBCustomer1.Items.Clear();
            CBCustomer2.Items.Clear();
            CBCustomer3.Items.Clear();
            CBCustomer4.Items.Clear();
            CBCustomer5.Items.Clear();
            CBCustomer6.Items.Clear();
            CBCustomer7.Items.Clear();
            CBCustomer8.Items.Clear();
            CBCustomer9.Items.Clear();
            CBCustomer10.Items.Clear();
            CBCustomer11.Items.Clear();
            CBCustomer12.Items.Clear();
        }

        private void SelectCustomerSelections(string[] strs)
        {
            CBCustomer1.Text = strs[0];
            CBCustomer2.Text = strs[1];
            CBCustomer3.Text = strs[2];
            CBCustomer4.Text = strs[3];
            CBCustomer5.Text = strs[4];
            CBCustomer6.Text = strs[5];
            CBCustomer7.Text = strs[6];
            CBCustomer8.Text = strs[7];
            CBCustomer9.Text = strs[8];
            CBCustomer10.Text = strs[9];
            CBCustomer11.Text = strs[10];
            CBCustomer12.Text = strs[11];
        }
        private void GetCustomerSelections(string[] strs)
        {
            strs[0] = CBCustomer1.Text;
            strs[1] = CBCustomer2.Text;
            strs[2] = CBCustomer3.Text;
            strs[3] = CBCustomer4.Text;
            strs[4] = CBCustomer5.Text;
            strs[5] = CBCustomer6.Text;
            strs[6] = CBCustomer7.Text;
            strs[7] = CBCustomer8.Text;
            strs[8] = CBCustomer9.Text;
            strs[9] = CBCustomer10.Text;
            strs[10] = CBCustomer11.Text;
            strs[11] = CBCustomer12.Text;
        }


        private void EditCustomer_Click(object sender, RoutedEventArgs e)
        {
            string allfile;

            // With no customers file, the dialog opens with an empty box.
            EditTextBlock editData = new EditTextBlock();
            editData.textBox.Text = "";

            if (File.Exists(Utility.GetCustomersPath()))
            {
                using (StreamReader reader = new StreamReader(Utility.GetCustomersPath()))
                {
                    allfile = reader.ReadToEnd();

                    // The text is shown unchanged, one entry per line, including any blank lines
                    // that LoadCustomers would skip.
                    editData.textBox.Text = allfile;

                    reader.Close();
                }
            }


            editData.ShowDialog();

            // Only an explicit true result saves; cancelling leaves the file and the lists
            // untouched. Saving an empty box leaves an empty file, which LoadCustomers then finds
            // present, so only the blank entry is offered and the default is not recreated.
            if (editData.DialogResult == true)
            {
                using (StreamWriter writer = new StreamWriter(Utility.GetCustomersPath()))
                {
                    // Write rather than WriteLine, so the file holds exactly the dialog text with
                    // no newline added.
                    writer.Write(editData.textBox.Text);

                    writer.Close();
                }

                // Selections are read before ClearCustomer and written back after the reload, so
                // each row keeps its customer text while its list is rebuilt.
                string[] strList = new string[12];
                GetCustomerSelections(strList);

                ClearCustomer();
                LoadCustomers();
                SelectCustomerSelections(strList);
            }
        }

        // UseBy
        private void SelectUseBySelections(string[] strs)
        {
            // Use-by and temperature are plain text fields with no pick list, so they have Select,
            // Get and Clear methods but no Load or Fill.
            UseBy1.Text = strs[0];
            UseBy2.Text = strs[1];
            UseBy3.Text = strs[2];
            UseBy4.Text = strs[3];
            UseBy5.Text = strs[4];
            UseBy6.Text = strs[5];
            UseBy7.Text = strs[6];
            UseBy8.Text = strs[7];
            UseBy9.Text = strs[8];
            UseBy10.Text = strs[9];
            UseBy11.Text = strs[10];
            UseBy12.Text = strs[11];
        }
        private void GetUseBySelections(string[] strs)
        {
            strs[0] = UseBy1.Text;
            strs[1] = UseBy2.Text;
            strs[2] = UseBy3.Text;
            strs[3] = UseBy4.Text;
            strs[4] = UseBy5.Text;
            strs[5] = UseBy6.Text;
            strs[6] = UseBy7.Text;
            strs[7] = UseBy8.Text;
            strs[8] = UseBy9.Text;
            strs[9] = UseBy10.Text;
            strs[10] = UseBy11.Text;
            strs[11] = UseBy12.Text;
        }
        private void ClearUseBy()
        {
            // Sets empty strings rather than null, which matches the empty-string tests in
            // SaveDeliveryLogs.
            UseBy1.Text = "";
            UseBy2.Text = "";
            UseBy3.Text = "";
            UseBy4.Text = "";
            UseBy5.Text = "";
            UseBy6.Text = "";
            UseBy7.Text = "";
            UseBy8.Text = "";
            UseBy9.Text = "";
            UseBy10.Text = "";
            UseBy11.Text = "";
            UseBy12.Text = "";
        }

        // Temp
        private void SelectTempSelections(string[] strs)
        {
            Temp1.Text = strs[0];
            Temp2.Text = strs[1];
            Temp3.Text = strs[2];
            Temp4.Text = strs[3];
            Temp5.Text = strs[4];
            Temp6.Text = strs[5];
            Temp7.Text = strs[6];
            Temp8.Text = strs[7];
            Temp9.Text = strs[8];
            Temp10.Text = strs[9];
            Temp11.Text = strs[10];
            Temp12.Text = strs[11];
        }
        private void GetTempSelections(string[] strs)
        {
            strs[0] = Temp1.Text;
            strs[1] = Temp2.Text;
            strs[2] = Temp3.Text;
            strs[3] = Temp4.Text;
            strs[4] = Temp5.Text;
            strs[5] = Temp6.Text;
            strs[6] = Temp7.Text;
            strs[7] = Temp8.Text;
            strs[8] = Temp9.Text;
            strs[9] = Temp10.Text;
            strs[10] = Temp11.Text;
            strs[11] = Temp12.Text;
        }

        private void ClearTemp()
        {
            Temp1.Text = "";
            Temp2.Text = "";
            Temp3.Text = "";
            Temp4.Text = "";
            Temp5.Text = "";
            Temp6.Text = "";
            Temp7.Text = "";
            Temp8.Text = "";
            Temp9.Text = "";
            Temp10.Text = "";
            Temp11.Text = "";
            Temp12.Text = "";
        }

        // Initials

        private void LoadInitials()
        {
            // Blank first entry, as for the other lists, so a row can have no initials.
            FillInitials("");

            // When a user is logged in, the lists hold only the blank entry and that user's name
            // at UserIDX, and the loop over all names is skipped.
            if(MainWindow.UserIn)
            {
                FillInitials(MainWindow.UserNames[MainWindow.UserIDX]);
                return;
            }

            // Otherwise every non-empty name in UserNames is offered. When UseInOut is set, a name
            // is offered only if InOut at the same index is true, so InOut must be at least as
            // long as UserNames. Example: names A, empty, C with InOut true, true, false give the
            // blank entry and A.
            for (int i = 0; i < MainWindow.UserNames.Length; i ++)
            {
                if (MainWindow.UseInOut)
                {
                    if (MainWindow.InOut[i] && MainWindow.UserNames[i] != "")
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
        /// Initials come from MainWindow rather than a file, and this window has no edit handler
        /// for them.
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
        /// Clearing also drops the logged-in user's name, so LoadInitials must follow, as it does
        /// in Clear_Click.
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

        // Initials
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

        // Comments

        private void LoadComments()
        { 
            // Blank entry first, then the file's non-empty lines; if there is no file, a new one
            // is written with two default comments. This follows the same pattern as
            // LoadCustomers.
            FillComments("");

            if (File.Exists(Utility.GetDeliveryCommentsPath()))
            {
                string line;
                using (StreamReader reader = new StreamReader(Utility.GetDeliveryCommentsPath()))
                {
                    while (reader.Peek() > -1)
                    {
                        line = reader.ReadLine();
                        if (line != "")
                            FillComments(line);
                    }
                    reader.Close();
                }
            }
            else
            {
                using (StreamWriter sr = new StreamWriter(Utility.GetDeliveryCommentsPath()))
                {
                    sr.WriteLine("All OK");
                    sr.WriteLine("They were closed");

                    sr.Close();
                }

                FillComments("All OK");
                FillComments("They were closed");
            }
        }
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

        private void EditComments_Click(object sender, RoutedEventArgs e)
        {
            string allfile;

            EditTextBlock editData = new EditTextBlock();
            editData.textBox.Text = "";

            if (File.Exists(Utility.GetDeliveryCommentsPath()))
            {
                using (StreamReader reader = new StreamReader(Utility.GetDeliveryCommentsPath()))
                {
                    allfile = reader.ReadToEnd();

                    editData.textBox.Text = allfile;

                    reader.Close();
                }
            }


            editData.ShowDialog();

            // Same flow as EditCustomer_Click: the typed text becomes the whole comments file, and
            // then the lists are rebuilt while each row keeps its comment.
            if (editData.DialogResult == true)
            {
                using (StreamWriter writer = new StreamWriter(Utility.GetDeliveryCommentsPath()))
                {
                    writer.Write(editData.textBox.Text);

                    writer.Close();
                }

                // get selections
                string[] strList = new string[12];
                GetCommentsSelections(strList);

                // reload items
                ClearComments();
                LoadComments();

                // select after reload items
                SelectCommentsSelections(strList);
            }
        }

        // Delivery

        private void LoadDeliveryFood()
        {
            // Blank food entry first; SaveDeliveryLogs treats a row whose food is blank as unused
            // and clears all its fields on save.
            FillDeliveryFood("");

            if (File.Exists(Utility.GetDFFoodPath()))
            {
                string line;
                using (StreamReader reader = new StreamReader(Utility.GetDFFoodPath()))
                {
                    while (reader.Peek() > -1)
                    {
                        line = reader.ReadLine();
                        if (line != "")
                            FillDeliveryFood(line);
                    }
                    reader.Close();
                }
            }
            else
            {
                // Defaults are written only when the file is missing; an existing but empty file
                // gives only the blank entry.
                using (StreamWriter sr = new StreamWriter(Utility.GetDFFoodPath()))
                {
                    sr.WriteLine("Roast Beef");
                    sr.WriteLine("Cooked Turkey");

                    sr.Close();
                }

                FillDeliveryFood("Roast Beef");
                FillDeliveryFood("Cooked Turkey");
            }
        }
        private void FillDeliveryFood(string sHotFood)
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

        private void ClearDeliveryFood()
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
        /// SaveDeliveryLogs reads food first among the columns because it decides whether a row is
        /// kept or wiped.
        /// </summary>
        private void GetDeliveryFoodSelections(string[] strs)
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

        private void SelectDeliverySelections(string[] strs)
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

        private void EditFood_Click(object sender, RoutedEventArgs e)
        {
            string allfile;

            EditTextBlock editData = new EditTextBlock();
            editData.textBox.Text = "";

            if (File.Exists(Utility.GetDFFoodPath()))
            {
                using (StreamReader reader = new StreamReader(Utility.GetDFFoodPath()))
                {
                    allfile = reader.ReadToEnd();

                    editData.textBox.Text = allfile;

                    reader.Close();
                }
            }


            editData.ShowDialog();

            // Same save-and-rebuild flow as the other Edit handlers, applied to the food file,
            // keeping each row's food text.
            if (editData.DialogResult == true)
            {
                using (StreamWriter writer = new StreamWriter(Utility.GetDFFoodPath()))
                {
                    writer.Write(editData.textBox.Text);

                    writer.Close();
                }

                string[] strList = new string[12];
                GetDeliveryFoodSelections(strList);
                
                ClearDeliveryFood();
                LoadDeliveryFood();
                SelectDeliverySelections(strList);
            }
        }
      
        /// <summary>
        /// Declared with no access modifier, so it is private like the other Fill methods.
        /// </summary>
        void FillSeparation(string sSeparation)
        {
            Separation1.Items.Add(sSeparation);
            Separation2.Items.Add(sSeparation);
            Separation3.Items.Add(sSeparation);
            Separation4.Items.Add(sSeparation);
            Separation5.Items.Add(sSeparation);
            Separation6.Items.Add(sSeparation);
            Separation7.Items.Add(sSeparation);
            Separation8.Items.Add(sSeparation);
            Separation9.Items.Add(sSeparation);
            Separation10.Items.Add(sSeparation);
            Separation11.Items.Add(sSeparation);
            Separation12.Items.Add(sSeparation);
        }
        private void LoadSeparation()
        {
            // Unlike the other lists, no blank entry is added first, so the separation lists hold
            // only the file's lines or the two defaults.
            if (File.Exists(Utility.GetSeparationPath()))
            {
                string line;
                using (StreamReader reader = new StreamReader(Utility.GetSeparationPath()))
                {
                    while (reader.Peek() > -1)
                    {
                        line = reader.ReadLine();
                        if (line != "")
                            FillSeparation(line);
                    }
                    reader.Close();
                }
            }
            else
            {
                using (StreamWriter sr = new StreamWriter(Utility.GetSeparationPath()))
                {
                    sr.WriteLine("Yes");
                    sr.WriteLine("No");

                    sr.Close();
                }

                FillSeparation("Yes");
                FillSeparation("No");
            }
        }
        private void ClearSeparation()
        {
            Separation1.Items.Clear();
            Separation2.Items.Clear();
            Separation3.Items.Clear();
            Separation4.Items.Clear();
            Separation5.Items.Clear();
            Separation6.Items.Clear();
            Separation7.Items.Clear();
            Separation8.Items.Clear();
            Separation9.Items.Clear();
            Separation10.Items.Clear();
            Separation11.Items.Clear();
            Separation12.Items.Clear();
        }

        private void GetSeparationSelections(string[] strs)
        {
            strs[0] = Separation1.Text;
            strs[1] = Separation2.Text;
            strs[2] = Separation3.Text;
            strs[3] = Separation4.Text;
            strs[4] = Separation5.Text;
            strs[5] = Separation6.Text;
            strs[6] = Separation7.Text;
            strs[7] = Separation8.Text;
            strs[8] = Separation9.Text;
            strs[9] = Separation10.Text;
            strs[10] = Separation11.Text;
            strs[11] = Separation12.Text;
        }
        private void SelectSeparationSelections(string[] strs)
        {

            Separation1.Text = strs[0];
            Separation2.Text = strs[1];
            Separation3.Text = strs[2];
            Separation4.Text = strs[3];
            Separation5.Text = strs[4];
            Separation6.Text = strs[5];
            Separation7.Text = strs[6];
            Separation8.Text = strs[7];
            Separation9.Text = strs[8];
            Separation10.Text = strs[9];
            Separation11.Text = strs[10];
            Separation12.Text = strs[11];
        }

        private void EditSeparation_Click(object sender, RoutedEventArgs e)
        {
            string allfile;

            EditTextBlock editData = new EditTextBlock();
            editData.textBox.Text = "";

            if (File.Exists(Utility.GetSeparationPath()))
            {
                using (StreamReader reader = new StreamReader(Utility.GetSeparationPath()))
                {
                    allfile = reader.ReadToEnd();

                    editData.textBox.Text = allfile;

                    reader.Close();
                }
            }


            editData.ShowDialog();

            // Same save-and-rebuild flow as the other Edit handlers, keeping each row's separation
            // text across the reload.
            if (editData.DialogResult == true)
            {
                using (StreamWriter writer = new StreamWriter(Utility.GetSeparationPath()))
                {
                    writer.Write(editData.textBox.Text);

                    writer.Close();
                }

                string[] strList = new string[12];
                GetSeparationSelections(strList);

                ClearSeparation();
                LoadSeparation();
                SelectSeparationSelections(strList);
            }
        }

        private void LoadScreen()
        {
            // One array serves every column; each loop overwrites all twelve entries before the
            // matching Select call, so no value carries over from one column to the next.
            string[] strList = new string[12];
            FoodDelivery[] fDs = new FoodDelivery[12];

            for (int i = 0; i < fDs.Length; i ++)
            {
                // Each slot gets its own FoodDelivery before ReadDFStatus is called, so that call
                // receives twelve non-null objects.
                fDs[i] = new FoodDelivery();
            }


            // The label text is MainWindow.FRMsg with a second line about separating raw and
            // cooked foods added after it.
            lb_Message.Content = MainWindow.FRMsg + "\r\n*Separation of raw and cooked foods.";

            // Stored row values are read into fDs, indexed like the rows, with slot 0 for row 1.
            Utility.ReadDFStatus(fDs);

            for (int i = 0; i < fDs.Length; i++)
                strList[i] = fDs[i].Food;

            SelectDeliverySelections(strList);

            for (int i = 0; i < fDs.Length; i++)
                strList[i] = fDs[i].Batch;

            SelectBatchSelections(strList);

            for (int i = 0; i < fDs.Length; i++)
                strList[i] = fDs[i].Customer;

            SelectCustomerSelections(strList);

            for (int i = 0; i < fDs.Length; i++)
                strList[i] = fDs[i].UseBy;

            SelectUseBySelections(strList);

            for (int i = 0; i < fDs.Length; i++)
                strList[i] = fDs[i].Temp;

            SelectTempSelections(strList);

            for (int i = 0; i < fDs.Length; i++)
                strList[i] = fDs[i].Separation;

            SelectSeparationSelections(strList);

            for (int i = 0; i < fDs.Length; i++)
                strList[i] = fDs[i].Comments;

            SelectCommentsSelections(strList);

            // With a user logged in, every row shows that user's name whatever initials were
            // stored; this matches LoadInitials, which then offers only that name.
            for (int i = 0; i < fDs.Length; i++)
            {
                // display with user logon
                if (MainWindow.UserIn)
                    strList[i] = MainWindow.UserNames[MainWindow.UserIDX];
                else
                    strList[i] = fDs[i].Initial;
            }

            SelectInitialsSelections(strList);            
        }

        private void SaveDeliveryLogs(bool bMessage)
        {
            // One array per column, each filled from the twelve rows; index i in every array
            // refers to the same row.
            string[] strDelivery = new string[12];

            string[] strBatch = new string[12];
            string[] strCustomer = new string[12];
            string[] strUseBy = new string[12];
            string[] strTemp = new string[12];
            string[] strSeparation = new string[12];
            string[] strComments = new string[12];
            string[] strInitials = new string[12];

            FoodDelivery[] fDs = new FoodDelivery[12];

            bool bExistsFD = false;

            for(int i = 0; i < fDs.Length; i ++)
            {
                fDs[i] = new FoodDelivery();
            }


            // The time is fetched once per save, so every row logged in this call gets the same
            // Date value.
            MainWindow.sNow = Utility.GetNetTime();

            // ReadDFStatus runs before the loop overwrites the row fields, so any field the loop
            // does not set, such as Date on rows that are not logged, keeps whatever that call
            // placed there.
            Utility.ReadDFStatus(fDs);

            GetDeliveryFoodSelections(strDelivery);

            GetBatchSelections(strBatch);
            GetCustomerSelections(strCustomer);
            GetUseBySelections(strUseBy);
            GetTempSelections(strTemp);
            GetSeparationSelections(strSeparation);
            GetCommentsSelections(strComments);
            GetInitialsSelections(strInitials);

            for (int i = 0; i < fDs.Length; i ++)
            {

                // A row with no food is wiped in full even if its other fields were filled, so
                // food acts as the field that marks a row as in use.
                if (strDelivery[i] == "")
                {
                    fDs[i].Food = "";
                    fDs[i].Batch = "";
                    fDs[i].Customer = "";
                    fDs[i].UseBy = "";
                    fDs[i].Temp = "";
                    fDs[i].Separation = "";
                    fDs[i].Comments = "";
                    fDs[i].Initial = "";
                }
                else
                {
                    // Otherwise the row takes every on-screen value as it stands, incomplete or
                    // not, so partial entries are kept in status and come back on the next load.
                    fDs[i].Food = strDelivery[i];
                    fDs[i].Batch = strBatch[i];
                    fDs[i].Customer = strCustomer[i];
                    fDs[i].UseBy = strUseBy[i];
                    fDs[i].Temp = strTemp[i];
                    fDs[i].Separation = strSeparation[i];
                    fDs[i].Comments = strComments[i];
                    fDs[i].Initial = strInitials[i];
                }
                

                // A row is logged only when food, use-by, customer, temperature and initials are
                // all non-empty; batch, separation and comments may be blank. Example: Roast Beef,
                // Customer 1, a use-by, a temperature and initials with no batch is logged, while
                // the same row without a temperature is only saved to status.
                if (fDs[i].Food != "" && fDs[i].UseBy != "" && fDs[i].Customer != "" && fDs[i].Temp != "" && fDs[i].Initial != "")
                {
                    fDs[i].Date = MainWindow.sNow;

                    Utility.WriteDFLog(fDs[i]);

                    // After logging, the per-delivery fields are reset while Food, Customer and
                    // Initial stay, so the row is ready for the next delivery of the same food to
                    // the same customer by the same person.
                    fDs[i].Temp = "";
                    fDs[i].Batch = "";
                    fDs[i].UseBy = "";
                    fDs[i].Temp = "";
                    fDs[i].Separation = "";
                    fDs[i].Comments = "";

                    // Records that at least one row was logged, which decides below between
                    // reloading the screen and showing the warning.
                    bExistsFD = true;
                }
            }

            // All twelve rows are saved as status on every call, whether or not any were logged,
            // so closing keeps partial entries too.
            Utility.WriteDFStatus(fDs);

            // The screen is reloaded from stored status only when something was logged, which
            // shows the reset fields; otherwise the typed values stay on screen unchanged.
            if (bExistsFD)
                LoadScreen();
            else
            {
                // The message is shown only for Record; closing with incomplete rows gives no
                // warning.
                if(bMessage)
                    MessageBox.Show("Not all required fields were entered.");
            }
        }
    }
}
