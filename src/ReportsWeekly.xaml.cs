/*
 * Shows log entries for the period between s and e in the reportview list and can print that list.
 * ShowReport hands a 500-slot array and the two dates to Utility.ReadWeeklyLogs, then adds one
 * ListWeeklyData row for each non-null slot. Set s and e before calling ShowReport.
 */
using System.Windows.Controls;
using System;
using System.Windows;

namespace selroZo
{
    /// <summary>
    /// This class uses the Weekly Report window to showreports on log entries
    /// per a specified period.
    /// </summary>
    public partial class ReportsWeekly : Window
    {
        /// <summary>
        /// Start and end of the reporting period, read only by ShowReport.
        /// </summary>
        public DateTime s = new DateTime();
        public DateTime e = new DateTime();
        // constructor
        public ReportsWeekly()
        {
            InitializeComponent();
        }

        // --This method is called when the close button is clicked.
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        // this method prints
        private void print_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            PrintDialog printDlg = new PrintDialog();
            if (printDlg.ShowDialog() == true)
            {
                // Takes 30 off the printable width and height and places the list at 15,15,
                // leaving a 15-unit margin on every side; an 816-wide area gives a 786-wide list.
                Size pageSize = new Size(printDlg.PrintableAreaWidth - 30, printDlg.PrintableAreaHeight - 30);

                reportview.Measure(pageSize);
                reportview.Arrange(new Rect(15, 15, pageSize.Width, pageSize.Height));

                printDlg.PrintVisual(reportview, "Report");

                // The window closes only after a confirmed print; cancelling the dialog leaves it
                // open.
                this.Close();
            }
        }

        public void ShowReport()
        {        
            const string SampleMode = "YES";
            // Entries beyond 500 slots cannot be shown; empty slots are skipped below.
            TaskRecord[] tasks= new TaskRecord[500];
            Utility.ReadWeeklyLogs(tasks,s,e);

            for (int i = 0; i < tasks.Length; i++)
            {
                if (tasks[i] != null)
                {
                reportview.Items.Add(new ListWeeklyData(tasks[i].Task, tasks[i].Date, tasks[i].Comment, tasks[i].Initial));

                // SampleMode is the constant "YES", so once the list holds more than two items a
                // "Demo mode" row is added and reading stops.
                if (SampleMode.Equals("YES") && reportview.Items.Count > 2)
                { 

                string sample = "Demo mode";
                    reportview.Items.Add(new ListWeeklyData(sample, "", "", ""));
                    return;
                }
                }
            }
        }

        
        /// <summary>
        /// One report row; its four properties hold the task, date, comment and initial strings.
        /// </summary>
        public class ListWeeklyData
        {
            public ListWeeklyData()
            {
            }

            // constructor
            public ListWeeklyData(string col1, string col2, string col3, string col4)
            {
                Description = col1;
                Date = col2;
                Comment = col3;
                Initial =col4;
            }

            public string Description
            {
                get; set;
            }

            public string Date
            {
                get; set;
            }

            public string Comment
            {
                get; set;
            }

            public string Initial
            {
                get; set;
            }
        }
    }
}
