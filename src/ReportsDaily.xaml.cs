/*
 * Lists daily task log entries in reportview and can print that list. Callers set s and e, then
 * call ShowReport, which reads records through Utility.ReadDailyLogs and adds a ListDailyData row
 * for each non-null record.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace selroZo
{
    /// <summary>
    /// Interaction logic for ReportsDaily.xaml
    /// </summary>
    public partial class ReportsDaily : Window
    {
        /// <summary>
        /// Range passed to Utility.ReadDailyLogs; set before calling ShowReport.
        /// </summary>
        public DateTime s;
        public DateTime e;
        public ReportsDaily()
        {
            InitializeComponent();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {
                // Subtracting 30 from each dimension and offsetting by 15 leaves a 15-unit margin
                // on every side.
                Size pageSize = new Size(printDialog.PrintableAreaWidth - 30, printDialog.PrintableAreaHeight - 30);
                reportview.Measure(pageSize);
                reportview.Arrange(new Rect(15, 15, pageSize.Width, pageSize.Height));
                printDialog.PrintVisual(reportview, "Report");
                this.Close();
            }
        }

        public void ShowReport()
        {

            // Holds at most 500 records; unfilled slots stay null and the loop skips them.
            TaskRecord[] tasks = new TaskRecord[500];
            Utility.ReadDailyLogs(tasks, s, e);
            for (int i = 0; i < tasks.Length; i++)
                if (tasks[i] != null)
                {
                    reportview.Items.Add(new ListDailyData(tasks[i].Task, tasks[i].Date, tasks[i].Comment, tasks[i].Initial));
                    // The string comparison is always true, so after the third record a "Demo
                    // mode" row is added and reading stops, showing four rows at most.
                    if("YES".Equals("YES") && reportview.Items.Count > 2)
                    {
                        reportview.Items.Add(new ListDailyData("Demo mode", "", "", ""));
                        break;
                    }
                }
        }
        


        /// <summary>
        /// Row shown in reportview, holding task, date, comment and initial as strings.
        /// </summary>
        public class ListDailyData
        {
            public ListDailyData()
            {
            }

            public ListDailyData(string col1, string col2, string col3, string col4)
            {
                Description = col1;
                Date = col2;
                Comment = col3;
                Initial = col4;
            }

            public string Description { get; set; }
            public string Date { get; set; }
            public string Comment { get; set; }
            public string Initial { get; set; }
        }
    }
}
