/*
 * Runs a twelve-row window for recording hot food, where each row holds a date, a food, a cook
 * time, temperature and signer, a cool time and signer, a reheat temperature and signer, and a
 * comment. The constructor prepares the status store through Utility and fills every row's choice
 * lists. Those lists come from two editable text files, a half-hour time grid and the user names
 * kept on MainWindow. LoadScreen then puts the saved row values back. SaveCookingScreen, reached
 * from Record and Close, reads all rows through the Get helpers, writes one log record per row
 * that has a finished step, and stores the rows again as status with their signatures blanked.
 * Each column follows one pattern: Fill adds an item to all twelve boxes, Clear empties them, Get
 * copies the twelve texts into an array in row order, and Select writes them back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;


namespace selroZo
{
    /// <summary>
    /// Interaction logic for Cooking.xaml
    /// </summary>
    public partial class Cooking : Window
    {
        public Cooking()
        {
            // Called before the controls exist and before LoadScreen reads the status through
            // Utility.ReadCookStatus at the end of this constructor.
            Utility.InitCookStatus();

            InitializeComponent();

            LoadFood();
            InitCookTimes();
            LoadCookSign();
            InitCoolTimes();
            LoadCoolSign();
            LoadReheatSign();
            LoadComments();
            // Runs last, after every choice list has been filled, so the saved values are set on
            // boxes whose lists are already in place.
            LoadScreen();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Passing false means closing with nothing complete gives no message. The status of
            // all twelve rows is still written before the window closes, including rows that were
            // only partly filled.
            SaveCookingScreen(false);
            Close();
        }

        private void Record_Click(object sender, RoutedEventArgs e)
        {
            // Unlike Close, this passes true so the user is told when no row had a finished step.
            // The window stays open and, when something was logged, is reloaded from the saved
            // status.
            SaveCookingScreen(true);
        }

        /// <summary>
        /// This empties the drop-down choice lists of the combo boxes, which blanks their rows, and
        /// the text of the temperature boxes. The date pickers are left as they are. The lists are
        /// then filled again by the Load and Init methods.
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is written here. The blanked rows reach the status store only on the next
            // Record or Close, and because each row's Food is then blank, that row is stored fully
            // empty even though its date picker kept its text.
            ClearFood();
            ClearCookTime();
            ClearCookTemp();
            ClearCookSign();
            ClearCoolTime();
            ClearCoolSign();
            ClearReheatTemp();
            ClearReheatSign();
            ClearComments();
            // Only the lists are refilled. LoadScreen is not called, so the rows stay blank
            // instead of showing the saved status again.
            LoadFood();
            InitCookTimes();
            LoadCookSign();
            InitCoolTimes();
            LoadCoolSign();
            LoadReheatSign();
            LoadComments();
        }

        /// <summary>
        /// Puts strs[0] through strs[11] into Date1 to Date12, row by row. strs must hold at least
        /// twelve entries or an IndexOutOfRangeException is thrown. LoadScreen uses it to restore
        /// the saved dates.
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

        /// <summary>
        /// Reverse of SelectDateSelections: it fills the caller's twelve-slot array in place with
        /// the text of each date picker, in row order.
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
        /// Builds the food choices: a blank item first, then each non-empty line of the food file
        /// in file order. Lines are added as read, so a duplicate shows twice and a line of spaces
        /// is kept as an item. When the file does not exist it is created with two starting foods,
        /// which are added to the lists too, so the first run shows the same items as later runs.
        /// </summary>
        private void LoadFood()
        {
            // The blank choice comes first because a row whose Food text is empty is treated by
            // SaveCookingScreen as unused, so the user needs a way to pick no food.
            FillFood("");

            if (File.Exists(Utility.GetHHFoodPath()))
            {

                string records;
                System.IO.StreamReader sr = new System.IO.StreamReader(Utility.GetHHFoodPath());
                
                // Peek returns -1 at the end of the stream, so the loop reads every line,
                // including the last one without a line break.
                while (sr.Peek() > -1)
                {
                    records = sr.ReadLine();
                    if (records != "")
                    {
                        FillFood(records);
                    }
                }

                sr.Close();
            }
            else
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(Utility.GetHHFoodPath()))
                {
                    sw.WriteLine("Roast Beef");
                    sw.WriteLine("Cooked Turkey");

                    sw.Close();
                }

                FillFood("Roast Beef");
                FillFood("Cooked Turkey");
            }

        }

        /// <summary>
        /// Adds one item to all twelve food boxes, which keeps the twelve lists identical. It must
        /// be called once per item for every row to offer that item.
        /// </summary>
        private void FillFood(string sHotFood)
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
        /// Empties only the choice lists. Callers that want to keep the rows' current text read it
        /// first, as EditFood_Click does.
        /// </summary>
        private void ClearFood()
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
        /// The food text decides everything in SaveCookingScreen: an empty string here makes the
        /// whole row blank in the status and keeps it out of the log.
        /// </summary>
        private void GetFoodSelections(string[] strs)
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
        /// Sets each row by its text rather than by list position, so a value is matched by content
        /// after the list has been rebuilt.
        /// </summary>
        private void SelectFoodSelections(string[] strs)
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

        /// <summary>
        /// Lets the user edit the food file as one block of text, one food per line, in an
        /// EditTextBlock dialog. The file is rewritten only when the dialog returns true;
        /// cancelling leaves both the file and the lists untouched.
        /// </summary>
        private void EditFood_Click(object sender, RoutedEventArgs e)
        {
            string records;

            EditTextBlock EditWindow = new EditTextBlock();

            // Starts empty so a missing file opens the editor with no text; confirming then
            // creates the file with whatever was typed.
            EditWindow.textBox.Text = "";

            if (File.Exists(Utility.GetHHFoodPath()))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(Utility.GetHHFoodPath());

                records = sr.ReadToEnd();
                EditWindow.textBox.Text = records;
                sr.Close();
            }


            EditWindow.ShowDialog();

            // DialogResult is a nullable bool, so comparing with true also rejects null when the
            // window was closed without a result.
            if (EditWindow.DialogResult == true)
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(Utility.GetHHFoodPath()))
                {
                    // Written with Write, not WriteLine, so the text is stored exactly as typed.
                    // Blank lines in it are skipped later by LoadFood.
                    sw.Write(EditWindow.textBox.Text);
                    sw.Close();
                }



                // The rows' current choices are read before ClearFood and put back after LoadFood,
                // so editing the list does not wipe foods already picked on the screen.
                string[] FoodSelecions = new string[12];

                GetFoodSelections(FoodSelecions);
                ClearFood();
                LoadFood();
                SelectFoodSelections(FoodSelecions);
            }


        }

        /// <summary>
        /// Builds the cook time list in half-hour steps from the start-of-day hour to the
        /// end-of-day hour on today's date; the minutes of MainWindow.SOD and EOD are dropped. With
        /// SOD at 6 and EOD at 8, the list is 6:00, 6:30, 7:00, 7:30 and 8:00, five items. Because
        /// the loop is do-while, the start hour is added even when EOD's hour is not later than
        /// SOD's, and in that case it is the only item.
        /// </summary>
        private void InitCookTimes()
        {
            int iMinutes = 30;

            // Both times use today's year, month and day with zero minutes, so the loop's end test
            // compares hours on one date.
            DateTime dtNow = DateTime.Now;
            DateTime MyTimeS = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, MainWindow.SOD.Hour, 0, 0);
            DateTime MyTimeE = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, MainWindow.EOD.Hour, 0, 0);

            do
            {
                // Each time is formatted with the standard t pattern, so the items follow the
                // short time form of the current culture.
                TimeCook1.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCook2.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCook3.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCook4.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCook5.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCook6.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCook7.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCook8.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCook9.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCook10.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCook11.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCook12.Items.Add(String.Format("{0:t}", MyTimeS));

                // Adds 30 minutes each pass. The loop stops once the next time passes the end
                // hour, so an end hour of 23 ends the list at 23:00 and it never crosses into the
                // next day.
                MyTimeS = MyTimeS.AddMinutes(iMinutes);
            }
            while (MyTimeS <= MyTimeE);
        }

        /// <summary>
        /// Reads the text shown in each row, which may be empty when no time was picked. An empty
        /// cook time keeps the row's cook step out of the log.
        /// </summary>
        private void GetCookTimeSelections(string[] strs)
        {
            strs[0] = TimeCook1.Text;
            strs[1] = TimeCook2.Text;
            strs[2] = TimeCook3.Text;
            strs[3] = TimeCook4.Text;
            strs[4] = TimeCook5.Text;
            strs[5] = TimeCook6.Text;
            strs[6] = TimeCook7.Text;
            strs[7] = TimeCook8.Text;
            strs[8] = TimeCook9.Text;
            strs[9] = TimeCook10.Text;
            strs[10] = TimeCook11.Text;
            strs[11] = TimeCook12.Text;
        }

        /// <summary>
        /// LoadScreen uses this to restore the saved cook times, matching rows one to twelve with
        /// strs[0] to strs[11].
        /// </summary>
        private void SelectCookTimeSelections(string[] strs)
        {
            TimeCook1.Text = strs[0];
            TimeCook2.Text = strs[1];
            TimeCook3.Text = strs[2];
            TimeCook4.Text = strs[3];
            TimeCook5.Text = strs[4];
            TimeCook6.Text = strs[5];
            TimeCook7.Text = strs[6];
            TimeCook8.Text = strs[7];
            TimeCook9.Text = strs[8];
            TimeCook10.Text = strs[9];
            TimeCook11.Text = strs[10];
            TimeCook12.Text = strs[11];
        }

        /// <summary>
        /// Empties the time lists only. InitCookTimes must run afterwards, or the rows have no
        /// times to choose from.
        /// </summary>
        private void ClearCookTime()
        {
            TimeCook1.Items.Clear();
            TimeCook2.Items.Clear();
            TimeCook3.Items.Clear();
            TimeCook4.Items.Clear();
            TimeCook5.Items.Clear();
            TimeCook6.Items.Clear();
            TimeCook7.Items.Clear();
            TimeCook8.Items.Clear();
            TimeCook9.Items.Clear();
            TimeCook10.Items.Clear();
            TimeCook11.Items.Clear();
            TimeCook12.Items.Clear();
        }

        /// <summary>
        /// Temperatures are plain text boxes, so any saved text is restored as it is. Nothing here
        /// checks that it is a number.
        /// </summary>
        private void SelectCookTempSelections(string[] strs)
        {
            CookTemp1.Text = strs[0];
            CookTemp2.Text = strs[1];
            CookTemp3.Text = strs[2];
            CookTemp4.Text = strs[3];
            CookTemp5.Text = strs[4];
            CookTemp6.Text = strs[5];
            CookTemp7.Text = strs[6];
            CookTemp8.Text = strs[7];
            CookTemp9.Text = strs[8];
            CookTemp10.Text = strs[9];
            CookTemp11.Text = strs[10];
            CookTemp12.Text = strs[11];
        }

        /// <summary>
        /// The text is taken unchanged; SaveCookingScreen only tests that it is not empty.
        /// </summary>
        private void GetCookTempSelections(string[] strs)
        {
            strs[0] = CookTemp1.Text;
            strs[1] = CookTemp2.Text;
            strs[2] = CookTemp3.Text;
            strs[3] = CookTemp4.Text;
            strs[4] = CookTemp5.Text;
            strs[5] = CookTemp6.Text;
            strs[6] = CookTemp7.Text;
            strs[7] = CookTemp8.Text;
            strs[8] = CookTemp9.Text;
            strs[9] = CookTemp10.Text;
            strs[10] = CookTemp11.Text;
            strs[11] = CookTemp12.Text;
        }

        /// <summary>
        /// Temperature boxes have no list to refill, so clearing only sets their text to empty, and
        /// Clear_Click calls no matching load for them.
        /// </summary>
        private void ClearCookTemp()
        {
            CookTemp1.Text = "";
            CookTemp2.Text = "";
            CookTemp3.Text = "";
            CookTemp4.Text = "";
            CookTemp5.Text = "";
            CookTemp6.Text = "";
            CookTemp7.Text = "";
            CookTemp8.Text = "";
            CookTemp9.Text = "";
            CookTemp10.Text = "";
            CookTemp11.Text = "";
            CookTemp12.Text = "";
        }

        /// <summary>
        /// Together with a time and a temperature, a non-empty cook sign is needed for the cook
        /// step to count in SaveCookingScreen.
        /// </summary>
        private void GetCookSignSelections(string[] strs)
        {
            strs[0] = CookSign1.Text;
            strs[1] = CookSign2.Text;
            strs[2] = CookSign3.Text;
            strs[3] = CookSign4.Text;
            strs[4] = CookSign5.Text;
            strs[5] = CookSign6.Text;
            strs[6] = CookSign7.Text;
            strs[7] = CookSign8.Text;
            strs[8] = CookSign9.Text;
            strs[9] = CookSign10.Text;
            strs[10] = CookSign11.Text;
            strs[11] = CookSign12.Text;
        }

        /// <summary>
        /// LoadScreen passes either the stored signs, which SaveCookingScreen has blanked, or the
        /// logged-in user's name for every row.
        /// </summary>
        private void SelectCookSignSelections(string[] strs)
        {
            CookSign1.Text = strs[0];
            CookSign2.Text = strs[1];
            CookSign3.Text = strs[2];
            CookSign4.Text = strs[3];
            CookSign5.Text = strs[4];
            CookSign6.Text = strs[5];
            CookSign7.Text = strs[6];
            CookSign8.Text = strs[7];
            CookSign9.Text = strs[8];
            CookSign10.Text = strs[9];
            CookSign11.Text = strs[10];
            CookSign12.Text = strs[11];
        }

        /// <summary>
        /// Followed by LoadCookSign in Clear_Click, so the name list is rebuilt from the current
        /// MainWindow state.
        /// </summary>
        private void ClearCookSign()
        {
            CookSign1.Items.Clear();
            CookSign2.Items.Clear();
            CookSign3.Items.Clear();
            CookSign4.Items.Clear();
            CookSign5.Items.Clear();
            CookSign6.Items.Clear();
            CookSign7.Items.Clear();
            CookSign8.Items.Clear();
            CookSign9.Items.Clear();
            CookSign10.Items.Clear();
            CookSign11.Items.Clear();
            CookSign12.Items.Clear();
        }

        /// <summary>
        /// Adds one name to the cook sign box of each row, keeping the twelve lists the same.
        /// </summary>
        private void FillCookSign(string sInitials)
        {
            CookSign1.Items.Add(sInitials);
            CookSign2.Items.Add(sInitials);
            CookSign3.Items.Add(sInitials);
            CookSign4.Items.Add(sInitials);
            CookSign5.Items.Add(sInitials);
            CookSign6.Items.Add(sInitials);
            CookSign7.Items.Add(sInitials);
            CookSign8.Items.Add(sInitials);
            CookSign9.Items.Add(sInitials);
            CookSign10.Items.Add(sInitials);
            CookSign11.Items.Add(sInitials);
            CookSign12.Items.Add(sInitials);
        }

        /// <summary>
        /// Offers a blank first, then names taken from MainWindow. When UserIn is set, only the
        /// name at UserIDX is offered. Otherwise every non-empty entry of UserNames is offered in
        /// array order; when UseInOut is set, only those whose InOut flag at the same index is true
        /// are offered. InOut is read by the same positions as UserNames, so it must be at least as
        /// long whenever UseInOut is true.
        /// </summary>
        private void LoadCookSign()
        {
            FillCookSign("");

            if (MainWindow.UserIn)
            {
                // The name at UserIDX is added without the empty check used below, and UserIDX
                // must be a valid index into UserNames.
                FillCookSign(MainWindow.UserNames[MainWindow.UserIDX]);
            }
            else
            {

                for (int idx = 0; idx < MainWindow.UserNames.Length; idx++)
                {
                    if (MainWindow.UseInOut)
                    {
                        if (MainWindow.InOut[idx]) 
                        {
                            if (MainWindow.UserNames[idx] != "")
                            {
                                FillCookSign(MainWindow.UserNames[idx]);
                            }
                        }
                    }
                    else
                    {
                        if (MainWindow.UserNames[idx] != "")
                        {
                            FillCookSign(MainWindow.UserNames[idx]);
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Uses the same half-hour grid as InitCookTimes, built separately for the cool time boxes.
        /// A change to the step or the hours has to be made in both methods to keep the two columns
        /// offering the same times.
        /// </summary>
        private void InitCoolTimes()
        {
            int iMinutes = 30;

            DateTime dtNow = DateTime.Now;
            DateTime MyTimeS = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, MainWindow.SOD.Hour, 0, 0);
            DateTime MyTimeE = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, MainWindow.EOD.Hour, 0, 0);

            do
            {
                TimeCool1.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCool2.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCool3.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCool4.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCool5.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCool6.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCool7.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCool8.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCool9.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCool10.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCool11.Items.Add(String.Format("{0:t}", MyTimeS));
                TimeCool12.Items.Add(String.Format("{0:t}", MyTimeS));

                // This is the same 30-minute step as the cook times, and the same end test
                // applies.
                MyTimeS = MyTimeS.AddMinutes(iMinutes);
            }
            while (MyTimeS <= MyTimeE);
        }

        /// <summary>
        /// An empty cool time keeps the cool step out of the log even when a cool sign is chosen.
        /// </summary>
        private void GetCoolTimeSelections(string[] strs)
        {
            strs[0] = TimeCool1.Text;
            strs[1] = TimeCool2.Text;
            strs[2] = TimeCool3.Text;
            strs[3] = TimeCool4.Text;
            strs[4] = TimeCool5.Text;
            strs[5] = TimeCool6.Text;
            strs[6] = TimeCool7.Text;
            strs[7] = TimeCool8.Text;
            strs[8] = TimeCool9.Text;
            strs[9] = TimeCool10.Text;
            strs[10] = TimeCool11.Text;
            strs[11] = TimeCool12.Text;
        }

        /// <summary>
        /// LoadScreen uses this to restore the saved cool times in row order.
        /// </summary>
        private void SelectCoolTimeSelections(string[] strs)
        {
            TimeCool1.Text = strs[0];
            TimeCool2.Text = strs[1];
            TimeCool3.Text = strs[2];
            TimeCool4.Text = strs[3];
            TimeCool5.Text = strs[4];
            TimeCool6.Text = strs[5];
            TimeCool7.Text = strs[6];
            TimeCool8.Text = strs[7];
            TimeCool9.Text = strs[8];
            TimeCool10.Text = strs[9];
            TimeCool11.Text = strs[10];
            TimeCool12.Text = strs[11];
        }

        /// <summary>
        /// Clear_Click refills these lists afterwards with InitCoolTimes.
        /// </summary>
        private void ClearCoolTime()
        {
            TimeCool1.Items.Clear();
            TimeCool2.Items.Clear();
            TimeCool3.Items.Clear();
            TimeCool4.Items.Clear();
            TimeCool5.Items.Clear();
            TimeCool6.Items.Clear();
            TimeCool7.Items.Clear();
            TimeCool8.Items.Clear();
            TimeCool9.Items.Clear();
            TimeCool10.Items.Clear();
            TimeCool11.Items.Clear();
            TimeCool12.Items.Clear();
        }

        /// <summary>
        /// The cool step needs only a time and a sign; there is no cool temperature column.
        /// </summary>
        private void GetCoolSignSelections(string[] strs)
        {
            strs[0] = CoolSign1.Text;
            strs[1] = CoolSign2.Text;
            strs[2] = CoolSign3.Text;
            strs[3] = CoolSign4.Text;
            strs[4] = CoolSign5.Text;
            strs[5] = CoolSign6.Text;
            strs[6] = CoolSign7.Text;
            strs[7] = CoolSign8.Text;
            strs[8] = CoolSign9.Text;
            strs[9] = CoolSign10.Text;
            strs[10] = CoolSign11.Text;
            strs[11] = CoolSign12.Text;
        }

        /// <summary>
        /// LoadScreen passes the stored cool signs here, or the logged-in user's name for every
        /// row.
        /// </summary>
        private void SelectCoolSignSelections(string[] strs)
        {
            CoolSign1.Text = strs[0];
            CoolSign2.Text = strs[1];
            CoolSign3.Text = strs[2];
            CoolSign4.Text = strs[3];
            CoolSign5.Text = strs[4];
            CoolSign6.Text = strs[5];
            CoolSign7.Text = strs[6];
            CoolSign8.Text = strs[7];
            CoolSign9.Text = strs[8];
            CoolSign10.Text = strs[9];
            CoolSign11.Text = strs[10];
            CoolSign12.Text = strs[11];
        }

        /// <summary>
        /// Clear_Click refills these lists afterwards with LoadCoolSign.
        /// </summary>
        private void ClearCoolSign()
        {
            CoolSign1.Items.Clear();
            CoolSign2.Items.Clear();
            CoolSign3.Items.Clear();
            CoolSign4.Items.Clear();
            CoolSign5.Items.Clear();
            CoolSign6.Items.Clear();
            CoolSign7.Items.Clear();
            CoolSign8.Items.Clear();
            CoolSign9.Items.Clear();
            CoolSign10.Items.Clear();
            CoolSign11.Items.Clear();
            CoolSign12.Items.Clear();
        }

        /// <summary>
        /// Adds one name to the cool sign box of each row.
        /// </summary>
        private void FillCoolSign(string sInitials)
        {
            CoolSign1.Items.Add(sInitials);
            CoolSign2.Items.Add(sInitials);
            CoolSign3.Items.Add(sInitials);
            CoolSign4.Items.Add(sInitials);
            CoolSign5.Items.Add(sInitials);
            CoolSign6.Items.Add(sInitials);
            CoolSign7.Items.Add(sInitials);
            CoolSign8.Items.Add(sInitials);
            CoolSign9.Items.Add(sInitials);
            CoolSign10.Items.Add(sInitials);
            CoolSign11.Items.Add(sInitials);
            CoolSign12.Items.Add(sInitials);
        }

        /// <summary>
        /// Applies the same rules as LoadCookSign, so the three sign columns offer the same names.
        /// A change to who may sign must be made in all three loaders.
        /// </summary>
        private void LoadCoolSign()
        {
            FillCoolSign("");

            if (MainWindow.UserIn)
            {
                FillCoolSign(MainWindow.UserNames[MainWindow.UserIDX]);
            }
            else
            {

                for (int idx = 0; idx < MainWindow.UserNames.Length; idx++)
                {
                    
                    if (MainWindow.UseInOut)
                    {
                        if (MainWindow.InOut[idx])
                        {
                            if (MainWindow.UserNames[idx] != "")
                            {
                                FillCoolSign(MainWindow.UserNames[idx]);
                            }
                        }
                    }
                    else
                    {
                        if (MainWindow.UserNames[idx] != "")
                        {
                            FillCoolSign(MainWindow.UserNames[idx]);
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Restores the saved reheat temperatures as text, the same way as the cook temperatures.
        /// </summary>
        private void SelectReheatTempSelections(string[] strs)
        {
            ReheatTemp1.Text = strs[0];
            ReheatTemp2.Text = strs[1];
            ReheatTemp3.Text = strs[2];
            ReheatTemp4.Text = strs[3];
            ReheatTemp5.Text = strs[4];
            ReheatTemp6.Text = strs[5];
            ReheatTemp7.Text = strs[6];
            ReheatTemp8.Text = strs[7];
            ReheatTemp9.Text = strs[8];
            ReheatTemp10.Text = strs[9];
            ReheatTemp11.Text = strs[10];
            ReheatTemp12.Text = strs[11];
        }

        /// <summary>
        /// With a reheat sign, a non-empty reheat temperature completes the reheat step; no reheat
        /// time is kept.
        /// </summary>
        private void GetReheatTempSelections(string[] strs)
        {
            strs[0] = ReheatTemp1.Text;
            strs[1] = ReheatTemp2.Text;
            strs[2] = ReheatTemp3.Text;
            strs[3] = ReheatTemp4.Text;
            strs[4] = ReheatTemp5.Text;
            strs[5] = ReheatTemp6.Text;
            strs[6] = ReheatTemp7.Text;
            strs[7] = ReheatTemp8.Text;
            strs[8] = ReheatTemp9.Text;
            strs[9] = ReheatTemp10.Text;
            strs[10] = ReheatTemp11.Text;
            strs[11] = ReheatTemp12.Text;
        }

        /// <summary>
        /// Only the text is cleared, because these boxes have no choice list.
        /// </summary>
        private void ClearReheatTemp()
        {
            ReheatTemp1.Text = "";
            ReheatTemp2.Text = "";
            ReheatTemp3.Text = "";
            ReheatTemp4.Text = "";
            ReheatTemp5.Text = "";
            ReheatTemp6.Text = "";
            ReheatTemp7.Text = "";
            ReheatTemp8.Text = "";
            ReheatTemp9.Text = "";
            ReheatTemp10.Text = "";
            ReheatTemp11.Text = "";
            ReheatTemp12.Text = "";
        }

        /// <summary>
        /// A non-empty reheat sign is the second half of the reheat step's test in
        /// SaveCookingScreen.
        /// </summary>
        private void GetReheatSignSelections(string[] strs)
        {
            strs[0] = ReheatSign1.Text;
            strs[1] = ReheatSign2.Text;
            strs[2] = ReheatSign3.Text;
            strs[3] = ReheatSign4.Text;
            strs[4] = ReheatSign5.Text;
            strs[5] = ReheatSign6.Text;
            strs[6] = ReheatSign7.Text;
            strs[7] = ReheatSign8.Text;
            strs[8] = ReheatSign9.Text;
            strs[9] = ReheatSign10.Text;
            strs[10] = ReheatSign11.Text;
            strs[11] = ReheatSign12.Text;
        }

        /// <summary>
        /// LoadScreen passes the stored reheat signs here, or the logged-in user's name for every
        /// row.
        /// </summary>
        private void SelectReheatSignSelections(string[] strs)
        {
            ReheatSign1.Text = strs[0];
            ReheatSign2.Text = strs[1];
            ReheatSign3.Text = strs[2];
            ReheatSign4.Text = strs[3];
            ReheatSign5.Text = strs[4];
            ReheatSign6.Text = strs[5];
            ReheatSign7.Text = strs[6];
            ReheatSign8.Text = strs[7];
            ReheatSign9.Text = strs[8];
            ReheatSign10.Text = strs[9];
            ReheatSign11.Text = strs[10];
            ReheatSign12.Text = strs[11];
        }

        /// <summary>
        /// Clear_Click refills these lists afterwards with LoadReheatSign.
        /// </summary>
        private void ClearReheatSign()
        {
            ReheatSign1.Items.Clear();
            ReheatSign2.Items.Clear();
            ReheatSign3.Items.Clear();
            ReheatSign4.Items.Clear();
            ReheatSign5.Items.Clear();
            ReheatSign6.Items.Clear();
            ReheatSign7.Items.Clear();
            ReheatSign8.Items.Clear();
            ReheatSign9.Items.Clear();
            ReheatSign10.Items.Clear();
            ReheatSign11.Items.Clear();
            ReheatSign12.Items.Clear();
        }

        /// <summary>
        /// Adds one name to the reheat sign box of each row.
        /// </summary>
        private void FillReheatSign(string sInitials)
        {
            ReheatSign1.Items.Add(sInitials);
            ReheatSign2.Items.Add(sInitials);
            ReheatSign3.Items.Add(sInitials);
            ReheatSign4.Items.Add(sInitials);
            ReheatSign5.Items.Add(sInitials);
            ReheatSign6.Items.Add(sInitials);
            ReheatSign7.Items.Add(sInitials);
            ReheatSign8.Items.Add(sInitials);
            ReheatSign9.Items.Add(sInitials);
            ReheatSign10.Items.Add(sInitials);
            ReheatSign11.Items.Add(sInitials);
            ReheatSign12.Items.Add(sInitials);
        }

        /// <summary>
        /// Uses the same name rules as LoadCookSign and LoadCoolSign for the reheat sign column.
        /// </summary>
        private void LoadReheatSign()
        {
            FillReheatSign("");

            if (MainWindow.UserIn)
            {
                FillReheatSign(MainWindow.UserNames[MainWindow.UserIDX]);
            }
            else
            {

                for (int idx = 0; idx < MainWindow.UserNames.Length; idx++)
                {
                    if (MainWindow.UseInOut)
                    {
                        if (MainWindow.InOut[idx])
                        {
                            if (MainWindow.UserNames[idx] != "")
                            {
                                FillReheatSign(MainWindow.UserNames[idx]);
                            }
                        }
                    }
                    else
                    {
                        if (MainWindow.UserNames[idx] != "")
                        {
                            FillReheatSign(MainWindow.UserNames[idx]);
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Works like LoadFood for the comment file: a blank item first, then each non-empty line
        /// in file order. A missing file is created with one starting comment, which is also added
        /// to the lists.
        /// </summary>
        private void LoadComments()
        {
            // The blank item lets a row have no comment. Comments never decide whether a row is
            // logged.
            FillComments("");

            if (File.Exists(Utility.GetCookCommentsPath()))
            {

                string records;
                System.IO.StreamReader sr = new System.IO.StreamReader(Utility.GetCookCommentsPath());

                // Reads until Peek reports the end of the stream; empty lines are skipped, but
                // lines of spaces are kept.
                while (sr.Peek() > -1)
                {
                    records = sr.ReadLine();
                    if (records != "")
                    {
                        FillComments(records);
                    }
                }

                sr.Close();
            }
            else
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(Utility.GetCookCommentsPath()))
                {
                    sw.WriteLine("Uncovered");

                    sw.Close();
                }

                FillComments("Uncovered");
            }
        }

        /// <summary>
        /// Adds one comment choice to all twelve comment boxes.
        /// </summary>
        private void FillComments(string sComments)
        {
            Comment1.Items.Add(sComments);
            Comment2.Items.Add(sComments);
            Comment3.Items.Add(sComments);
            Comment4.Items.Add(sComments);
            Comment5.Items.Add(sComments);
            Comment6.Items.Add(sComments);
            Comment7.Items.Add(sComments);
            Comment8.Items.Add(sComments);
            Comment9.Items.Add(sComments);
            Comment10.Items.Add(sComments);
            Comment11.Items.Add(sComments);
            Comment12.Items.Add(sComments);

        }

        /// <summary>
        /// Empties the comment lists; LoadComments must follow to refill them.
        /// </summary>
        private void ClearComments()
        {
            Comment1.Items.Clear();
            Comment2.Items.Clear();
            Comment3.Items.Clear();
            Comment4.Items.Clear();
            Comment5.Items.Clear();
            Comment6.Items.Clear();
            Comment7.Items.Clear();
            Comment8.Items.Clear();
            Comment9.Items.Clear();
            Comment10.Items.Clear();
            Comment11.Items.Clear();
            Comment12.Items.Clear();
        }

        /// <summary>
        /// Comments are copied into the log record with the row but are never required by
        /// SaveCookingScreen.
        /// </summary>
        private void GetCommentsSelections(string[] strs)
        {
            strs[0] = Comment1.Text;
            strs[1] = Comment2.Text;
            strs[2] = Comment3.Text;
            strs[3] = Comment4.Text;
            strs[4] = Comment5.Text;
            strs[5] = Comment6.Text;
            strs[6] = Comment7.Text;
            strs[7] = Comment8.Text;
            strs[8] = Comment9.Text;
            strs[9] = Comment10.Text;
            strs[10] = Comment11.Text;
            strs[11] = Comment12.Text;
        }

        /// <summary>
        /// LoadScreen uses this to restore the saved comments in row order.
        /// </summary>
        private void SelectCommentsSelections(string[] strs)
        {
            Comment1.Text = strs[0];
            Comment2.Text = strs[1];
            Comment3.Text = strs[2];
            Comment4.Text = strs[3];
            Comment5.Text = strs[4];
            Comment6.Text = strs[5];
            Comment7.Text = strs[6];
            Comment8.Text = strs[7];
            Comment9.Text = strs[8];
            Comment10.Text = strs[9];
            Comment11.Text = strs[10];
            Comment12.Text = strs[11];
        }

        /// <summary>
        /// Follows the same flow as EditFood_Click, applied to the comment file: the file text is
        /// edited in the dialog, written back only when the result is true, and the rows' chosen
        /// comments are kept across the rebuild of the lists.
        /// </summary>
        private void EditComments_Click(object sender, RoutedEventArgs e)
        {
            string records;

            EditTextBlock EditWindow = new EditTextBlock();

            EditWindow.textBox.Text = "";

            if (File.Exists(Utility.GetCookCommentsPath()))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(Utility.GetCookCommentsPath());

                records = sr.ReadToEnd();
                EditWindow.textBox.Text = records;
                sr.Close();
            }


            EditWindow.ShowDialog();

            if (EditWindow.DialogResult == true)
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(Utility.GetCookCommentsPath()))
                {
                    sw.Write(EditWindow.textBox.Text);
                    sw.Close();
                }



                // Read before ClearComments so each row keeps its chosen comment after
                // LoadComments rebuilds the lists.
                string[] CommentsSelecions = new string[12];

                GetCommentsSelections(CommentsSelecions);
                ClearComments();
                LoadComments();
                SelectCommentsSelections(CommentsSelecions);
            }


        }

        /// <summary>
        /// Turns the twelve rows into log records and a fresh status. A row counts only if it has a
        /// food, and for it each of three steps is checked on its own: cook needs a time,
        /// temperature and sign, cool needs a time and sign, and reheat needs a temperature and
        /// sign. Each row with a finished step is written once through Utility.WriteCookingLog. The
        /// status of all twelve rows is written whether or not anything was logged, and bMessage
        /// decides only whether a save that logs nothing is reported.
        /// </summary>
        private void SaveCookingScreen(bool bMessage)
        {
            bool bSaved = false;

            string[] Date = new string[12];
            string[] Food = new string[12];
            string[] CookTime = new string[12];
            string[] CookTemp = new string[12];
            string[] CookSign = new string[12];
            string[] CoolTime = new string[12];
            string[] CoolSign = new string[12];
            string[] ReheatTemp = new string[12];
            string[] ReheatSign = new string[12];
            string[] Comments = new string[12];

            // The status array starts with twelve new records, which are filled row by row below
            // before WriteCookStatus stores them.
            CookRecord[] cs = new CookRecord[12];
            for (int x = 0; x < cs.Length; x++)
            {
                cs[x] = new CookRecord();
            }
            
            // Stores the network time on MainWindow.sNow at each save. This method does not read
            // the value again.
            MainWindow.sNow = Utility.GetNetTime();

            // All ten columns are read before any row is processed, so each array index refers to
            // the same screen row in every column.
            GetDateSelections(Date);
            GetFoodSelections(Food);
            GetCookTimeSelections(CookTime);
            GetCookTempSelections(CookTemp);
            GetCookSignSelections(CookSign);
            GetCoolTimeSelections(CoolTime);
            GetCoolSignSelections(CoolSign);
            GetReheatTempSelections(ReheatTemp);
            GetReheatSignSelections(ReheatSign);
            GetCommentsSelections(Comments);

            for (int idx = 0; idx < cs.Length; idx++)
            {
                // Set when any of the three steps below is complete; the row is logged only then.
                bool bFood = false;
                // Each row gets its own log record. A field is assigned only when its step is
                // complete for this row.
                CookRecord cr = new CookRecord();

                // A row without food is stored fully empty, dropping any date, times or signs
                // typed into it, so such values do not survive a save.
                if (Food[idx] == "")
                {
                    cs[idx].Date = "";
                    cs[idx].Food = "";
                    cs[idx].CookTime = "";
                    cs[idx].CookTemp = "";
                    cs[idx].CookSign = "";
                    cs[idx].CoolTime = "";
                    cs[idx].CoolSign = "";
                    cs[idx].ReheatTemp = "";
                    cs[idx].ReheatSign = "";
                    cs[idx].Comments = "";
                }
                else
                {
                    // With a food, every column is kept as shown, even steps that are only partly
                    // filled, so unfinished entries come back on the next LoadScreen.
                    cs[idx].Date = Date[idx];
                    cs[idx].Food = Food[idx];
                    cs[idx].CookTime = CookTime[idx];
                    cs[idx].CookTemp = CookTemp[idx];
                    cs[idx].CookSign = CookSign[idx];
                    cs[idx].CoolTime = CoolTime[idx];
                    cs[idx].CoolSign = CoolSign[idx];
                    cs[idx].ReheatTemp = ReheatTemp[idx];
                    cs[idx].ReheatSign = ReheatSign[idx];
                    cs[idx].Comments = Comments[idx];
                }

                // For example, take a row with Roast Beef, a cook time and temperature but no cook
                // sign, plus a cool time and cool sign. It fails this test and passes the next
                // one, so its log record holds the cool fields but not the cook fields, while the
                // status still keeps the cook time and temperature for later.
                if (cs[idx].Food != "" && cs[idx].CookTime != "" && cs[idx].CookTemp != "" && cs[idx].CookSign != "")
                {
                    cr.CookTime = cs[idx].CookTime;
                    cr.CookTemp = cs[idx].CookTemp;
                    cr.CookSign = cs[idx].CookSign;
                    bFood = true;
                }

                if (cs[idx].Food != "" && cs[idx].CoolTime != "" && cs[idx].CoolSign != "")
                {
                    cr.CoolTime = cs[idx].CoolTime;
                    cr.CoolSign = cs[idx].CoolSign;
                    bFood = true;
                }

                if (cs[idx].Food != "" && cs[idx].ReheatTemp != "" && cs[idx].ReheatSign != "")
                {
                    cr.ReheatTemp = cs[idx].ReheatTemp;
                    cr.ReheatSign = cs[idx].ReheatSign;
                    bFood = true;
                }

                // A row that reaches this point has a food and at least one complete step. Date,
                // food and comments are added once here rather than in each step.
                if (bFood)
                {


                    cr.Date = cs[idx].Date;

                    // An empty date text falls back to Utility.GetNetTime(), which is called again
                    // here rather than reusing MainWindow.sNow from the start of the method.
                    if (cr.Date == "")
                    {
                        cr.Date = Utility.GetNetTime();
                    }

                    cr.Food = cs[idx].Food;
                    cr.Comments = cs[idx].Comments;

                    // Called at most once per row, so a row with two or three finished steps gives
                    // one record, not several.
                    Utility.WriteCookingLog(cr);

                    bSaved = true;
                }

                // Signatures are blanked after logging, so the status stores no signer and a later
                // save logs a step again only once a sign is chosen again. With UserIn set,
                // LoadScreen fills every sign box with the user's name, so a row whose other step
                // fields remain filled passes the test again on the next save.
                cs[idx].CookSign = "";
                cs[idx].CoolSign = "";
                cs[idx].ReheatSign = "";
            }

            // Written on every call, including when nothing was logged and when called from Close,
            // so partial rows are kept between sessions.
            Utility.WriteCookStatus(cs);

            if (bSaved)
            {
                // Reloads the rows from the status just written, which shows the blanked signs or,
                // with UserIn set, the user's name again. When nothing was logged, the screen
                // keeps the signs as chosen.
                LoadScreen();
            }  
            else
            {
                // Close passes false, so closing with nothing complete is silent; Record passes
                // true.
                if (bMessage)
                {
                    System.Windows.MessageBox.Show("Not all required fields were entered.");
                }
            }

 
        }

        /// <summary>
        /// Reads the twelve saved status records and writes them column by column into the rows
        /// through the Select helpers, reusing one twelve-slot array. Each loop overwrites all
        /// twelve slots before its Select call, so no value from one column carries into the next.
        /// </summary>
        private void LoadScreen()
        {
            string[] sTemp = new string[12];
            CookRecord[] cs = new CookRecord[12];
            for (int x = 0; x < cs.Length; x++)
            {
                cs[x] = new CookRecord();
            }

            // Shows MainWindow.FRMsg with a fixed line appended after a line break.
            lb_Message.Content = MainWindow.FRMsg + "\r\n*Separation of raw and cooked foods.";

            // The records are created above and passed in to be filled from the status store.
            Utility.ReadCookStatus(cs);

            for (int idx = 0; idx < cs.Length; idx++)
            {
                sTemp[idx] = cs[idx].Date;
            }
            SelectDateSelections(sTemp);

            for (int idx = 0; idx < cs.Length; idx++)
            {
                sTemp[idx] = cs[idx].Food;
            }
            SelectFoodSelections(sTemp);

            for (int idx = 0; idx < cs.Length; idx++)
            {
                sTemp[idx] = cs[idx].CookTime;
            }
            SelectCookTimeSelections(sTemp);

            for (int idx = 0; idx < cs.Length; idx++)
            {
                sTemp[idx] = cs[idx].CookTemp;
            }
            SelectCookTempSelections(sTemp);

            for (int idx = 0; idx < cs.Length; idx++)
            {
                // With a user logged in, every row's cook sign is set to that user's name in place
                // of the stored sign, including rows with no food.
                if (MainWindow.UserIn)
                {
                    sTemp[idx] = MainWindow.UserNames[MainWindow.UserIDX];
                }
                else
                {
                    sTemp[idx] = cs[idx].CookSign;
                }
            }
            SelectCookSignSelections(sTemp);

            for (int idx = 0; idx < cs.Length; idx++)
            {
                sTemp[idx] = cs[idx].CoolTime;
            }
            SelectCoolTimeSelections(sTemp);

            for (int idx = 0; idx < cs.Length; idx++)
            {
                // The same rule applies to the cool sign: the logged-in user's name replaces the
                // stored value on every row.
                if (MainWindow.UserIn)
                {
                    sTemp[idx] = MainWindow.UserNames[MainWindow.UserIDX];
                }
                else
                {
                    sTemp[idx] = cs[idx].CoolSign;
                }
            }
            SelectCoolSignSelections(sTemp);

            for (int idx = 0; idx < cs.Length; idx++)
            {
                sTemp[idx] = cs[idx].ReheatTemp;
            }
            SelectReheatTempSelections(sTemp);

            for (int idx = 0; idx < cs.Length; idx++)
            {
                // The same rule applies to the reheat sign, so all three sign columns show the
                // same user after a load.
                if (MainWindow.UserIn)
                {
                    sTemp[idx] = MainWindow.UserNames[MainWindow.UserIDX];
                }
                else
                {
                    sTemp[idx] = cs[idx].ReheatSign;
                }
            }
            SelectReheatSignSelections(sTemp);

            for (int idx = 0; idx < cs.Length; idx++)
            {
                sTemp[idx] = cs[idx].Comments;
            }
            SelectCommentsSelections(sTemp);
        }
    }
}
