using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;


namespace selroZo
{
    public partial class Settings : Window
    {
        
        public Settings()
        {
            InitializeComponent ();

            InitTimeItems();                                        // Set up strings in combo boxes for valid time selection

            // Settings are reloaded from the file before the controls are filled, so any unsaved
            // changes in the shared values are replaced.
            Utility.ReadSettings();                                 // Read and assign current settings

            HHTempReminder_text.Text = MainWindow.HHTempReminder.ToString();
            HHOutReminder_text.Text = MainWindow.HHOutReminder.ToString();
            FFReminder_text.Text = MainWindow.FFTempReminder.ToString();
            // These assignments fire the Checked and Unchecked handlers, which write the same
            // values back to MainWindow.
            PW_checkBox.IsChecked = MainWindow.UsePW;
            InOut_checkBox.IsChecked = MainWindow.UseInOut;
            NetTime_checkBox.IsChecked = MainWindow.UseNetTime;
            Reminder_checkBox.IsChecked = MainWindow.ReminderWindow;
      
            SOD_CB.Text = MainWindow.SOD.ToString ("HH:mm", CultureInfo.InvariantCulture);
            EOD_CB.Text = MainWindow.EOD.ToString ("HH:mm", CultureInfo.InvariantCulture);
            HR_CB.Text = MainWindow.HR.ToString("HH:mm", CultureInfo.InvariantCulture);

            // Display the last DOW of temperatures required

            if (MainWindow.LastDOW >= 0 && MainWindow.LastDOW < 7)  {
                string[] dayNames = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames;                                          // Get the local day names from the system
                LastDOW_CB.Text = dayNames[MainWindow.LastDOW];
            }

            // Display the second to last DOW of temperatures required

            if (MainWindow.LastDOW2 >= 0 && MainWindow.LastDOW2 < 7) {
                string[] dayNames = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames;                                          // Get the local day names from the system
                LastDOW2_CB.Text = dayNames[MainWindow.LastDOW2];
            }

            // Display the item messages

            HHMessage.Text = MainWindow.HHMsg;
            FRMessage.Text = MainWindow.FRMsg;
            FFMessage.Text = MainWindow.FFMsg;

        }       // Settings ()

        // User clicks OK button - save settings

        private void OK_button_Click (object sender, RoutedEventArgs e)
        {

            // Empty or non-numeric reminder text leaves the dialog open with nothing saved.
            int iHH, iOut, iFF;
            if (!Int32.TryParse (HHTempReminder_text.Text, out iHH) || !Int32.TryParse (HHOutReminder_text.Text, out iOut) || !Int32.TryParse (FFReminder_text.Text, out iFF))
            {
                MessageBox.Show ("Enter a whole number for each reminder");
                return;
            }
            MainWindow.HHTempReminder = iHH;                                            // Food Warmer min temperature to start reminding
            MainWindow.HHOutReminder = iOut;                                            // Food Warmer max time food can be out without temperature reminder
            MainWindow.FFTempReminder = iFF;                                            // Fridge min temperature to start reminding

            int cnt = SOD_CB.Text.IndexOf (":");                                        // Start of day
            // The hour is everything before the colon and the minute is the two characters after
            // it, so "07:30" gives 7 and 30; the year, month and day are fixed because only the
            // time of day is kept. A typed value with no colon makes IndexOf return -1 and
            // Substring throw.
            MainWindow.SOD = new DateTime (2000, 1, 1, Int32.Parse (SOD_CB.Text.Substring (0, cnt)), Int32.Parse (SOD_CB.Text.Substring (cnt + 1, 2)), 0);

            cnt = EOD_CB.Text.IndexOf (":");                                            // End of day
            MainWindow.EOD = new DateTime (2000, 1, 1, Int32.Parse (EOD_CB.Text.Substring (0, cnt)), Int32.Parse (EOD_CB.Text.Substring (cnt + 1, 2)), 0);

            cnt = HR_CB.Text.IndexOf (":");
            MainWindow.HR = new DateTime(2000, 1, 1, Int32.Parse(HR_CB.Text.Substring(0, cnt)), Int32.Parse(HR_CB.Text.Substring(cnt + 1, 2)), 0);

            // If nothing is selected, SelectedIndex is -1; the range check in the constructor then
            // leaves the box blank the next time the dialog opens.
            MainWindow.LastDOW = LastDOW_CB.SelectedIndex;                                                           // DOW to stop tracking temperatures

            MainWindow.LastDOW2 = LastDOW2_CB.SelectedIndex;

            MainWindow.HHMsg = HHMessage.Text;
            MainWindow.FRMsg = FRMessage.Text;
            MainWindow.FFMsg = FFMessage.Text;

            // Settings are written before ReadTC runs, so it works from the values just saved.
            Utility.WriteSettings();                                            // Save settings to settings file

            Utility.ReadTC(MainWindow.TC);                                      // Update commands by Thermo Chek

            // Setting DialogResult closes a window shown with ShowDialog; the Close call after it
            // ends the dialog either way.
            DialogResult = true;

            Close();

        }       // OK_button_Click ()

        // Fill comboboxes with time increments

        private void InitTimeItems ()
        {
            int sH = 1;                                     // SOD min
            int eH = 23;                                    // EOD max 

            // Only the date is taken from now; the items are formatted as HH:mm, so the day chosen
            // never shows up in the list. The invariant culture keeps the colon that OK looks for.
            DateTime now = DateTime.Now;
            DateTime sDT = new DateTime (now.Year, now.Month, now.Day, sH, 0, 0);
            DateTime eDT = new DateTime (now.Year, now.Month, now.Day, eH, 0, 0);

            // Half-hour steps from 01:00 to 23:00 inclusive give 45 entries, and all three time
            // boxes share the same list.
            do
            {

                SOD_CB.Items.Add(sDT.ToString("HH:mm", CultureInfo.InvariantCulture));

                EOD_CB.Items.Add(sDT.ToString("HH:mm", CultureInfo.InvariantCulture));

                HR_CB.Items.Add(sDT.ToString("HH:mm", CultureInfo.InvariantCulture));

                sDT = sDT.AddMinutes(30);

            } while (sDT <= eDT);


            // Add  the local day names to the combobox

            string[] dayNames = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames;                                          // Get the local day names from the system

            // The items follow DayNames order, with Sunday at index 0, so SelectedIndex matches
            // the 0-6 values stored in LastDOW and LastDOW2.
            for (int idx = 0; idx < 7; idx++ )   {
                LastDOW_CB.Items.Add(dayNames[idx]);
                LastDOW2_CB.Items.Add(dayNames[idx]);
            }      
        }       // InitTimeItems ()


        // Change use of the supervisor password on program startup

        private void PW_Checked(object sender, RoutedEventArgs e)
        {
            // The checkboxes change MainWindow right away, before OK is pressed, so closing
            // without OK still leaves the new value in memory until the settings are read again.
            MainWindow.UsePW = true;
        }

        private void PW_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.UsePW = false;
        }

        // Change visibility of the In/Out buttons
        private void InOut_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.UseInOut = true;
        }

        private void InOut_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.UseInOut = false;
        }

        // Net timestamp for temperature readings
        private void NetTime_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.UseNetTime = true;
        }

        private void NetTime_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.UseNetTime = false;
        }

        // Reminder window at the start of the day holding units
        private void Reminder_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.ReminderWindow = true;
        }

        private void Reminder_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.ReminderWindow = false;
        }
    }

}
