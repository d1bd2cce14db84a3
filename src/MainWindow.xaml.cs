/*
 * Runs the main window of a log for hot-hold trays, fridge units and scheduled tasks. At startup
 * it checks the .NET version, loads a data folder through Utility and reads the settings, then
 * draws a status panel and starts a one-minute timer. FillMessage is the hub: the constructor,
 * each timer tick and most dialog buttons call it, and it rebuilds the whole panel each time from
 * tray, fridge, weekly and daily records read through Utility. The public static fields hold user
 * tables, reminder thresholds and schedule gates that the code here reads without needing a window
 * instance. Each report button fills in a report window's s and e range, calls ShowReport, and
 * then shows the window without blocking the main one.
 */
using CydeLin.CSI;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Threading;

namespace selroZo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The beta expiry check in the constructor and the beta banner in FillMessage run only
        /// when this equals "YES"; with any other value both are skipped.
        /// </summary>
        const string sBeta = "NO";
        /// <summary>
        /// Parsed with DateTime.Parse during the beta check and compared with Now.
        /// </summary>
        const string sBetaDate = "2018/12/12";
        public static string Demo = constant.DEMO;
        public static string sNow = "";
        public static DateTime Now;
        public static DateTime LastDemoDelete = new DateTime(1998, 4, 30);
        public static string HHMsg = "";
        public static string FRMsg = "";
        public static string FFMsg = "";
        /// <summary>
        /// Minutes since a tray's last logged check (or since it went in, if no check is logged)
        /// before it is flagged in magenta; a value of 0 or below turns this check off.
        /// </summary>
        public static int HHTempReminder;
        /// <summary>
        /// Minutes since a tray went in before it is flagged in red; a value of 0 or below turns
        /// this check off. It is tested before HHTempReminder, so a tray past this limit shows red
        /// even if it is also past the temperature limit.
        /// </summary>
        public static int HHOutReminder;
        /// <summary>
        /// Measured in hours, not minutes: for example, with 4, a unit last checked at 08:00 is
        /// flagged from 12:00 on, because 4.0 TotalHours meets the &gt;= test.
        /// </summary>
        public static int FFTempReminder;
        public static DateTime SOD;
        public static DateTime EOD;
        /// <summary>
        /// Only its Hour is used. With HR at 14:30, daily tasks appear from 14:00, because the
        /// minutes are ignored.
        /// </summary>
        public static DateTime HR;
        public static string[] LevelNames = { "None", "Lowest",
                                             "Employee","Cashier","Manager",
                                             "GM","Auditor","Admin" };
        public static string[] StatusNames = { "Released", "Inactive",
                                               "Employee", "Staff", "Cashier",
                                               "Any Job" };
        /// <summary>
        /// Index into the parallel user arrays below; Logout_Click and FillMessage use the slot it
        /// points to.
        /// </summary>
        public static int UserIDX = 0;
        public static int LastWarningCount = 1;
        /// <summary>
        /// Both are compared with (int)DayOfWeek, where Sunday is 0 and Saturday is 6. Weekly tasks
        /// are listed only on a day matching either value, so the default of 0 means Sunday.
        /// </summary>
        public static int LastDOW = 0;
        public static int LastDOW2 = 0;
        public static bool UsePW = false;
        public static bool UseInOut = false;
        public static bool UserIn = false;
        public static bool UseNetTime = false;
        public static bool ezPOSTC = true;
        /// <summary>
        /// When true, FillMessage may also raise a message box listing the current warnings,
        /// throttled by LastWarningCount.
        /// </summary>
        public static bool ReminderWindow = false;

        /// <summary>
        /// These arrays run in parallel, so slot i of each one describes the same user, with room
        /// for 256 users.
        /// </summary>
        public static String[] UserNames = new String[256];
        public static String[] Passwords = new String[256];
        public static int[] Level = new int[256];
        public static bool[] InOut = new bool[256];
        public static int[] Status = new int[256];
        public static int[] ID = new int[256];
        /// <summary>
        /// Filled by Utility.ReadTC while the window is being constructed.
        /// </summary>
        public static CTCDB TC = new CTCDB();

        public MainWindow()
        {
            string rs = NetFrameworkUtilities.GetVersion().ToString();
            // The version is fetched a second time for the comparison; rs only holds the text used
            // in the message.
            if (NetFrameworkUtilities.GetVersion() < new Version(4, 0))
            {
                MessageBox.Show("Please update your .NET Framework.\r\n" +
                    "Your .NET Framework version appears to be " + rs);
                // Close is called from inside the constructor, and the method keeps running after
                // it.
                Close();
            }
            sNow = Utility.GetNetTime();
            Utility.GetezpPath();

            // Skipped unless sBeta is "YES".
            if (sBeta.Equals("YES"))
            {
                DateTime dtd = DateTime.Parse(sBetaDate);
                if (Now > dtd)
                {
                    MessageBox.Show("" + "\r\n" + "Beta has expired" + "\r\n");
                    Close();
                }
            }

            // LoadEZPPath returns false when the folder cannot be used; in that case the window
            // reports the problem and closes without being initialized.
            if (Utility.LoadEZPPath())
            {
                // With two or more processes of this name running, the window closes before
                // InitializeComponent, so none of its content is loaded.
                if (Process.GetProcessesByName("solneVan Log").Length < 2)
                {
                    // This must run before FillMessage, which writes to the XAML elements
                    // RedFrame, Message_TextBlock and Biz_Lbl.
                    InitializeComponent();
                    // The settings and TC are read before the first FillMessage and before the
                    // timer starts, so the first drawing and every tick see them already loaded.
                    Utility.ReadSettings();
                    Utility.ReadTC(TC);
                    FillMessage();
                    timer_Start();
                }
                else Close();
            }
            else
            {
                MessageBox.Show("I can't access the ezp folder and must close.");
                Close();
            }
        }

        /// <summary>
        /// The timer is a DispatcherTimer, so timer_Check runs on the UI thread and can touch the
        /// window's controls directly.
        /// </summary>
        private void timer_Start()
        {
            DispatcherTimer dtmr = new DispatcherTimer();
            dtmr.Interval = TimeSpan.FromMinutes(1);
            dtmr.Tick += new EventHandler(timer_Check);
            dtmr.Start();
        }

        /// <summary>
        /// Each minute the panel is redrawn first, which also advances the pop-up countdown, and
        /// then the demo check runs; if that check returns true, the window closes.
        /// </summary>
        private void timer_Check(object sender, EventArgs e)
        {
            FillMessage();
            if (Utility.DemoCheck())
            {
                MessageBox.Show("The Demo has expired");
                Close();
            }
        }

        /// <summary>
        /// This and the other password-gated buttons open a modal dialog only when PasswordCheck
        /// returns true. They redraw the panel whether or not the check passes, so changes made in
        /// the dialog show at once.
        /// </summary>
        private void Freezer_Click(object sender, RoutedEventArgs e)
        {
            if (Utility.PasswordCheck())
            {
                Freezer frz = new Freezer();
                frz.ShowDialog();
                FillMessage();
            }
            else FillMessage();
        }

        private void HotHold_Click(object sender, RoutedEventArgs e)
        {
            if (Utility.PasswordCheck())
            {
                HotHold hh = new HotHold();
                hh.ShowDialog();
                FillMessage();
            }
            else FillMessage();
        }

        private void Recieved_Click(object sender, RoutedEventArgs e)
        {
            if (Utility.PasswordCheck())
            {
                Recieved rv = new Recieved();
                rv.ShowDialog();
                FillMessage();
            }
            else FillMessage();
        }

        /// <summary>
        /// Unlike the other gated buttons, this one and Cooking_Click do not call FillMessage, so
        /// the panel catches up on the next timer tick.
        /// </summary>
        private void Delivery_Click(object sender, RoutedEventArgs e)
        {
            if (Utility.PasswordCheck())
            {
                Delivery dv = new Delivery();
                dv.ShowDialog();
            }
        }

        private void Cooking_Click(object sender, RoutedEventArgs e)
        {
            if (Utility.PasswordCheck())
            {
                Cooking ck = new Cooking();
                ck.ShowDialog();
            }
        }

        /// <summary>
        /// The schedule dialogs open without a password check; the panel is redrawn after they
        /// close so finished tasks drop off.
        /// </summary>
        private void bt_Weekly_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWeekly w = new ScheduleWeekly();
            w.ShowDialog();
            FillMessage();
        }

        private void bt_Daily_Click(object sender, RoutedEventArgs e)
        {
            ScheduleDaily d = new ScheduleDaily();
            d.ShowDialog();
            FillMessage();
        }

        private void Settings_Click(object sender, RoutedEventArgs e)
        {
            if (Utility.PasswordCheck())
            {
                Settings set = new Settings();
                set.ShowDialog();
                FillMessage();
            }
            else FillMessage();
        }

        /// <summary>
        /// This clears the in/out flag for the current UserIDX slot; the redraw then drops the
        /// "logged in" line, because FillMessage adds it only while UserIn is true.
        /// </summary>
        private void Logout_Click(object sender, RoutedEventArgs e)
        {
            InOut[UserIDX] = false;
            UserIn = false;
            FillMessage();
        }

        private void Employees_Click(object sender, RoutedEventArgs e)
        {
            if (Utility.PasswordCheck())
            {
                Employees emp = new Employees();
                emp.ShowDialog();
                FillMessage();
            }
            else FillMessage();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Report_HotHold_Today_Click(object sender, RoutedEventArgs e)
        {
            // The report window is opened with Show rather than ShowDialog, so several reports can
            // be open beside the main window.
            Reports r = new Reports();
            r.e = DateTime.Now;
            // The range runs from midnight today up to the current moment; for example, at 15:20
            // it covers 00:00 to 15:20 of the same day.
            r.s = new DateTime(r.e.Year, r.e.Month, r.e.Day, 0, 0, 0);
            r.ShowReport();
            r.Show();
        }

        private void Report_HotHold_Last7_Click(object sender, RoutedEventArgs e)
        {
            Reports r = new Reports();
            r.e = DateTime.Now;
            // The start is midnight seven days back, so on a Wednesday at 15:00 the range starts
            // at 00:00 on the previous Wednesday, which is seven whole days plus today so far.
            r.s = new DateTime(r.e.Year, r.e.Month, r.e.Day, 0, 0, 0)
                .AddDays(-7);
            r.ShowReport();
            r.Show();
        }

        private void Report_HotHold_ThisMonth_Click(object sender, RoutedEventArgs e)
        {
            Reports r = new Reports();
            r.e = DateTime.Now;
            // The range runs from 00:00 on the first day of the current month up to now.
            r.s = new DateTime(r.e.Year, r.e.Month, 1, 0, 0, 0);
            r.ShowReport();
            r.Show();
        }

        private void Report_HotHold_Pick_Click(object sender, RoutedEventArgs e)
        {
            GetDateTimeRange gdtr = new GetDateTimeRange();
            gdtr.ShowDialog();
            bool? bDialog = gdtr.DialogResult;
            // DialogResult is a nullable bool; only an explicit true goes on, so closing or
            // cancelling the dialog produces no report.
            if (bDialog.HasValue && bDialog.Value == true)
            {
                Reports r = new Reports();
                // The dialog returns true only with both dates picked, the start at 00:00:00 and
                // the end at 23:59:59, so the end day itself is covered.
                r.s = (DateTime)gdtr.Start_Date.SelectedDate;
                r.e = (DateTime)gdtr.End_Date.SelectedDate;
                r.ShowReport();
                r.Show();
            }
        }

        /// <summary>
        /// Uses the same range dialog and casts as the hot-hold pick report, but opens the fridge
        /// report window.
        /// </summary>
        private void Report_Fridge(object sender, RoutedEventArgs e)
        {
            GetDateTimeRange gdtr = new GetDateTimeRange();
            gdtr.ShowDialog();
            bool? bDialog = gdtr.DialogResult;
            if (bDialog.HasValue && bDialog.Value == true)
            {
                ReportsFF r = new ReportsFF();
                r.s = (DateTime)gdtr.Start_Date.SelectedDate;
                r.e = (DateTime)gdtr.End_Date.SelectedDate;
                r.ShowReport();
                r.Show();
            }
        }

        /// <summary>
        /// Uses the same range pattern, opening the ReportFR window.
        /// </summary>
        private void Report_Recieved(object sender, RoutedEventArgs e)
        {
            GetDateTimeRange gdtr = new GetDateTimeRange();
            gdtr.ShowDialog();
            bool? bDialog = gdtr.DialogResult;
            if (bDialog.HasValue && bDialog.Value == true)
            {
                ReportFR r = new ReportFR();
                r.s = (DateTime)gdtr.Start_Date.SelectedDate;
                r.e = (DateTime)gdtr.End_Date.SelectedDate;
                r.ShowReport();
                r.Show();
            }
        }

        /// <summary>
        /// Uses the same range pattern, opening the ReportsDF window.
        /// </summary>
        private void Report_Delivery(object sender, RoutedEventArgs e)
        {
            GetDateTimeRange gdtr = new GetDateTimeRange();
            gdtr.ShowDialog();
            bool? bDialog = gdtr.DialogResult;
            if (bDialog.HasValue && bDialog.Value == true)
            {
                ReportsDF r = new ReportsDF();
                r.s = (DateTime)gdtr.Start_Date.SelectedDate;
                r.e = (DateTime)gdtr.End_Date.SelectedDate;
                r.ShowReport();
                r.Show();
            }
        }

        /// <summary>
        /// Uses the same range pattern, opening the ReportCook window.
        /// </summary>
        private void Report_Cooking(object sender, RoutedEventArgs e)
        {
            GetDateTimeRange gdtr = new GetDateTimeRange();
            gdtr.ShowDialog();
            bool? bDialog = gdtr.DialogResult;
            if (bDialog.HasValue && bDialog.Value == true)
            {
                ReportCook r = new ReportCook();
                r.s = (DateTime)gdtr.Start_Date.SelectedDate;
                r.e = (DateTime)gdtr.End_Date.SelectedDate;
                r.ShowReport();
                r.Show();
            }
        }

        /// <summary>
        /// Uses the same range pattern, opening the weekly schedule report.
        /// </summary>
        private void Report_Weekly(object sender, RoutedEventArgs e)
        {
            GetDateTimeRange gdtr = new GetDateTimeRange();
            gdtr.ShowDialog();
            bool? bDialog = gdtr.DialogResult;
            if (bDialog.HasValue && bDialog.Value == true)
            {
                ReportsWeekly r = new ReportsWeekly();
                r.s = (DateTime)gdtr.Start_Date.SelectedDate;
                r.e = (DateTime)gdtr.End_Date.SelectedDate;
                r.ShowReport();
                r.Show();
            }
        }

        /// <summary>
        /// Uses the same range pattern, opening the daily schedule report.
        /// </summary>
        private void Report_Daily(object sender, RoutedEventArgs e)
        {
            GetDateTimeRange gdtr = new GetDateTimeRange();
            gdtr.ShowDialog();
            bool? bDialog = gdtr.DialogResult;
            if (bDialog.HasValue && bDialog.Value == true)
            {
                ReportsDaily r = new ReportsDaily();
                r.s = (DateTime)gdtr.Start_Date.SelectedDate;
                r.e = (DateTime)gdtr.End_Date.SelectedDate;
                r.ShowReport();
                r.Show();
            }
        }

        private void Help_About_Click(object sender, RoutedEventArgs e)
        {
            // The About window receives this window as a constructor argument and is shown
            // modally.
            About a = new About(this);
            a.ShowDialog();
        }

        /// <summary>
        /// The panel is rebuilt from scratch in four sections: trays, fridge units, weekly tasks
        /// and daily tasks. Each section shows at most four rows, taken from records whose name
        /// field is not empty. Tray and fridge rows can set warning flags; those flags show
        /// RedFrame, add reminder lines, and collect the text for the optional pop-up in sWarn.
        /// </summary>
        private void FillMessage()
        {
            int Row = 0;
            bool TempWarn = false;
            bool OutWarn = false;
            bool FFWarn = false;
            TimeSpan math;
            string s = "";
            string sFood;
            string sInit;
            string sTimeIn;
            string sTimeLog;
            string sWarn = "";
            FoodLog[] f = new FoodLog[12];
            // The frame is hidden again on every redraw, so it stays visible only while at least
            // one warning still applies.
            RedFrame.Visibility = Visibility.Hidden;
            Message_TextBlock.Text = "";
            Biz_Lbl.Content = Utility.GetBizName() + "\r\n\r\n";
            if (sBeta.Equals("YES"))
            {
                Message_TextBlock.Inlines.Add("Beta Ends 2018/12/12\r\n\r\n");
            }
            else if ("YES".Equals("YES"))
            {
                Message_TextBlock.Inlines.Add("DEMO LIMITED\r\n\r\n");
            }
            // Utility fills the 12 tray slots; a slot whose Food is an empty string is skipped.
            Utility.ReadHHStatus(f);
            if (UserIn)
            {
                s = "User " + UserNames[UserIDX] + " logged in\r\n";
            }
            Message_TextBlock.Inlines.Add(s);
            for (int i = 0; i < f.Length; i++)
            {
                // Row counts only the rows shown, so the loop stops after four of them, even if
                // later slots hold food.
                if (Row > 3) break;
                if (f[i].Food != "")
                {
                    if (f[i].TimeIn != "") sTimeIn =
                            DateTime.Parse(f[i].TimeIn).ToShortTimeString();
                    else sTimeIn = "";
                    if (f[i].TimeLog != "") sTimeLog =
                            DateTime.Parse(f[i].TimeLog).ToShortTimeString();
                    else sTimeLog = "";
                    // Padding and then cutting each value gives a column of fixed width: "Rice"
                    // becomes "Rice" followed by 11 spaces, and "Mashed potatoes gravy" becomes
                    // "Mashed potatoes".
                    sFood = f[i].Food.PadRight(15, ' ');
                    sInit = f[i].Initial.PadRight(10, ' ');
                    // The slot number is 1-based, and both times are short clock times, or blank
                    // when the record has none.
                    s = String.Format("{0,-4} {1,-15} {2,8} {3,8} {4,-10}\r\n",
                        (i + 1).ToString(), sFood.Substring(0, 15),
                        sTimeIn, sTimeLog,
                        sInit.Substring(0, 10));
                    if (HHOutReminder > 0 && sTimeIn != "")
                    {
                        // The age is measured from the full stored TimeIn, not from the shortened
                        // display text. For example, with HHOutReminder at 240, a tray in at 10:00
                        // reaches 245 minutes at 14:05 and is shown in red.
                        math = DateTime.Now - DateTime.Parse(f[i].TimeIn);
                        if (math.TotalMinutes >= HHOutReminder)
                        {
                            if (Row == 0) Message_TextBlock.Inlines.Add(
                                "Tray Food            In        Checked\r\n");
                            OutWarn = true;
                            Message_TextBlock.Inlines.Add(
                                new Bold(new Run(s)
                                { Foreground = Brushes.Red }));
                            Row++;
                            // This skips the temperature test and the plain row, so each tray is
                            // written only once.
                            continue;
                        }
                    }
                    if (HHTempReminder > 0 && (sTimeIn != "" || sTimeLog != ""))
                    {
                        // When no temperature check has been logged yet, the tray's age is
                        // measured from the time it went in. A tray with neither time is not timed.
                        if (sTimeLog == "")
                            math = DateTime.Now - DateTime.Parse(f[i].TimeIn);
                        else
                            math = DateTime.Now - DateTime.Parse(f[i].TimeLog);
                        if (math.TotalMinutes >= HHTempReminder)
                        {
                            if (Row == 0) Message_TextBlock.Inlines.Add(
                                "Tray Food            In        Checked\r\n");
                            TempWarn = true;
                            Message_TextBlock.Inlines.Add(
                                new Bold(new Run(s)
                                { Foreground = Brushes.Magenta }));
                            Row++;
                            continue;
                        }
                    }
                    // The column header is written just before the first tray row, so a panel with
                    // no trays has no header at all.
                    if (Row == 0) Message_TextBlock.Inlines.Add(
                        "Tray Food            In        Checked\r\n");
                    Message_TextBlock.Inlines.Add(new Run(s));
                    Row++;
                }
            }
            if (TempWarn)
            {
                s = "Reminder: check tray temperature\r\n";
                sWarn = s;
                Message_TextBlock.Inlines.Add(
                    new Bold(new Run(s)
                    { Foreground = Brushes.Magenta }));
                // Temperature and throw-out reminders both show RedFrame; sWarn gathers their text
                // in that order for the pop-up.
                RedFrame.Visibility = Visibility.Visible;
            }
            if (OutWarn)
            {
                s = "Reminder: throw out tray\r\n";
                sWarn += s;
                Message_TextBlock.Inlines.Add(
                    new Bold(new Run(s)
                    { Foreground = Brushes.Red }));
                RedFrame.Visibility = Visibility.Visible;
            }

            // There are 12 fridge slots, and a slot whose Desc is empty is skipped.
            FridgeLog[] ff = new FridgeLog[12];
            Utility.ReadFFStatus(ff);
            Row = 0;
            for (int i = 0; i < ff.Length; i++)
            {
                if (Row > 3) break;
                if (ff[i].Desc != "")
                {
                    // Unlike the tray times, this value keeps the full date and time, because
                    // checks are counted in hours and can span days.
                    if (ff[i].LastTime != "")
                        sTimeIn = DateTime.Parse(ff[i].LastTime).ToString();
                    else
                        sTimeIn = "";
                    sFood = ff[i].Desc.PadRight(15, ' ');
                    sInit = ff[i].Initial.PadRight(10, ' ');
                    s = String.Format("{0,-4} {1,-15} {2,-22} {3,-10}\r\n",
                        (i + 1).ToString(), sFood.Substring(0, 15),
                        sTimeIn, sInit.Substring(0, 10));
                    // A unit with no LastTime is never flagged, however long ago it was set up.
                    if (FFTempReminder > 0 && ff[i].LastTime != "")
                    {
                        math = DateTime.Now - DateTime.Parse(ff[i].LastTime);
                        if (math.TotalHours >= FFTempReminder)
                        {
                            if (Row == 0) Message_TextBlock.Inlines.Add(
                                "\r\nUnit Description     Last Checked\r\n");
                            Message_TextBlock.Inlines.Add(
                                new Bold(new Run(s)
                                { Foreground = Brushes.Magenta }));
                            FFWarn = true;
                            Row++;
                            continue;
                        }
                    }
                    // The leading blank line separates this header from the tray section.
                    if (Row == 0) Message_TextBlock.Inlines.Add(
                        "\r\nUnit Description     Last Checked\r\n");
                    Message_TextBlock.Inlines.Add(new Run(s));
                    Row++;
                }
            }
            if (FFWarn)
            {
                s = "Reminder: check Fridge temperature\r\n";
                sWarn += s;
                Message_TextBlock.Inlines.Add(
                    new Bold(new Run(s)
                    { Foreground = Brushes.Magenta }));
                // Fridge reminders also show RedFrame and add their text to sWarn.
                RedFrame.Visibility = Visibility.Visible;
            }

            //Weekly Tasks
            TaskRecord[] ws = new TaskRecord[28];
            Utility.ReadWeeklyStatus(ws);
            Row = 0;
            DateTime ndt = DateTime.Now;
            // Weekly tasks appear only on a day whose number matches LastDOW or LastDOW2; on other
            // days the section is left out.
            if ((LastDOW == (int)ndt.DayOfWeek) ||
                (LastDOW2 == (int)ndt.DayOfWeek))
            {
                for (int i = 0; i < ws.Length; i++)
                {
                    if (Row > 3) break;
                    if (ws[i].Task != "")
                    {
                        // A task with a Date filled in is skipped and does not count toward the
                        // four-row limit.
                        if (ws[i].Date != "") continue;
                        sFood = ws[i].Task.PadRight(15, ' ');
                        sInit = ws[i].Comment.PadRight(15, ' ');
                        s = String.Format("{0,-15} {1,-15}\r\n",
                            sFood.Substring(0, 15),
                            sInit.Substring(0, 15));
                        if (Row == 0) Message_TextBlock.Inlines.Add(
                            "\r\nWeekly Schedule\r\nTask            Comment\r\n");
                        // Task rows are drawn in magenta but set no warning flag, so they neither
                        // show RedFrame nor feed the pop-up.
                        Message_TextBlock.Inlines.Add(
                            new Bold(new Run(s)
                            { Foreground = Brushes.Magenta }));
                        Row++;
                    }
                }
            }

            //Daily Tasks
            TaskRecord[] dy = new TaskRecord[28];
            Utility.ReadDailyStatus(dy);
            Row = 0;
            // Daily tasks appear once the current hour reaches HR.Hour and stay listed for the
            // rest of the day.
            if ((HR.Hour <= ndt.Hour))
            {
                for (int i = 0; i < dy.Length; i++)
                {
                    if (Row > 3) break;
                    if (dy[i].Task != "")
                    {
                        // As in the weekly section, tasks with a Date filled in are skipped and do
                        // not use up one of the four rows.
                        if (dy[i].Date != "") continue;
                        sFood = dy[i].Task.PadRight(15, ' ');
                        sInit = dy[i].Comment.PadRight(15, ' ');
                        s = String.Format("{0,-15} {1,-15}\r\n",
                            sFood.Substring(0, 15),
                            sInit.Substring(0, 15));
                        if (Row == 0) Message_TextBlock.Inlines.Add(
                            "\r\nDaily Schedule\r\nTask            Comment\r\n");
                        Message_TextBlock.Inlines.Add(
                            new Bold(new Run(s)
                            { Foreground = Brushes.Magenta }));
                        Row++;
                    }
                }
            }

            if (ReminderWindow)
            {
                // LastWarningCount counts down once per FillMessage call, and that includes the
                // calls made after each dialog closes, not only the one-minute ticks. It starts at
                // 1, so the first pop-up can appear on the second call. It is set to 5 before a
                // pop-up shows, so the ticks while it is open don't open another at once, and the
                // next one needs six more calls (5 down to -1). The count keeps dropping while
                // there is no warning, so the next warning that does appear pops up at once.
                if (--LastWarningCount < 0)
                {
                    // The pop-up text is sWarn, so it lists only the tray and fridge reminders
                    // raised during this same redraw.
                    if (OutWarn | FFWarn | TempWarn)
                    {
                        LastWarningCount = 5;//This number controls how often
                        MessageBox.Show("Reminder Wanrning\r\n\r\n" + sWarn);
                    }
                }
            }
        }
    }
}
