/*
 * Lists employees from the parallel arrays held on MainWindow and lets the user add or edit them
 * through the EmployeeRec dialog. FillList rebuilds the list view and the Rows map together, so
 * each change clears the list view first and then calls FillList. Edits write straight into the
 * MainWindow arrays at the mapped index, while new entries go through Utility.AddEmployee. The
 * close button calls Utility.WriteTC before the window closes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace selroZo
{
    /// <summary>
    /// Interaction logic for Employees.xaml
    /// </summary>
    public partial class Employees : Window
    {
        // The array index of each list row, since FillList skips some entries.
        private List<int> Rows = new List<int>();

        public Employees()
        {
            InitializeComponent();
            FillList();
        }

        /// <summary>
        /// One list view row, in which all columns are strings and InOut and ID are already
        /// converted for display.
        /// </summary>
        public class ListViewData
        {
            public string UserName { get; set; }
            public string Level { get; set; }
            public string InOut { get; set; }
            public string Status { get; set; }
            public string ID { get; set; }

            public ListViewData()
            {
                // Empty
            }

            /// <summary>
            /// The arguments map in order to UserName, Level, InOut, Status and ID.
            /// </summary>
            public ListViewData(
                string col1,
                string col2,
                string col3,
                string col4,
                string col5)
            {
                UserName = col1;
                Level = col2;
                InOut = col3;
                Status = col4;
                ID = col5;
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Utility.WriteTC();
           Close();
        }

        private void bt_New_Click(object sender, RoutedEventArgs e)
        {
            EmployeeRec Rec = new EmployeeRec();
            Rec.ShowDialog();

            if (Rec.DialogResult == true)
            {
                // A level or status left unchosen passes -1 here, since a ComboBox with no
                // selection has a SelectedIndex of -1.
                Utility.AddEmployee(Rec.tb_UserName.Text, Rec.tb_Password.Password, Rec.CB_Level.SelectedIndex, Rec.CB_Status.SelectedIndex);
                // The view is cleared first because FillList only appends rows; without this,
                // every row would repeat and the view would no longer line up with Rows.
                employeeview.Items.Clear();
                FillList();
            }
        }

        private void bt_Edit_Click(object sender, RoutedEventArgs e)
        {
            // Maps the view row to its array index; for example, if only entries 0 and 2 are
            // shown, view row 1 gives index 2. With no selection the result is -1.
            int SelectedIndex = employeeview.SelectedIndex >= 0 ? Rows[employeeview.SelectedIndex] : -1;

            // The list row is mapped through Rows to its index into the MainWindow arrays.
            if (SelectedIndex >= 0 && SelectedIndex < MainWindow.UserNames.Length)
            {
                EmployeeRec Rec = new EmployeeRec();

                Rec.tb_UserName.Text = MainWindow.UserNames[SelectedIndex];
                Rec.tb_Password.Password = MainWindow.Passwords[SelectedIndex];
                Rec.CB_Level.SelectedIndex = MainWindow.Level[SelectedIndex];
                Rec.CB_Status.SelectedIndex = MainWindow.Status[SelectedIndex];

                Rec.ShowDialog();

                if (Rec.DialogResult == true)
                {
                    MainWindow.UserNames[SelectedIndex] = Rec.tb_UserName.Text;
                    MainWindow.Passwords[SelectedIndex] = Rec.tb_Password.Password;
                    MainWindow.Level[SelectedIndex] = Rec.CB_Level.SelectedIndex;
                    MainWindow.Status[SelectedIndex] = Rec.CB_Status.SelectedIndex;
                    // ID is reset to the entry's array index on every saved edit, whatever it held
                    // before.
                    MainWindow.ID[SelectedIndex] = SelectedIndex;

                    employeeview.Items.Clear();
                    FillList();
                }
            }
            else
                MessageBox.Show("Select an employee first");
        }

        private void FillList()
        {
            // Rows restarts empty so that its positions line up with the rows appended below.
            Rows.Clear();
            for (int Count = 0; Count < MainWindow.UserNames.Length; Count++)
            {
                // Status is range-checked before it indexes StatusNames; entries with an empty
                // name or a status outside 0 to 5, such as 6, are not shown. A level outside 0 to
                // 7, such as -1 when none was chosen, shows blank.
                if (MainWindow.UserNames[Count] != "" && MainWindow.Status[Count] >= 0 && MainWindow.Status[Count] < MainWindow.StatusNames.Length)
                {
                    // This is added in the same step as the row, so Rows[n] is the array index of
                    // view row n.
                    Rows.Add(Count);
                    employeeview.Items.Add(new ListViewData(
                        MainWindow.UserNames[Count],
                        MainWindow.Level[Count] >= 0 && MainWindow.Level[Count] < MainWindow.LevelNames.Length ? MainWindow.LevelNames[MainWindow.Level[Count]] : "",
                        MainWindow.InOut[Count] ? "In" : "Out",
                        MainWindow.StatusNames[MainWindow.Status[Count]],
                        MainWindow.ID[Count].ToString()));
                }
            }
           }
    }
}
