/*
 * Lists FoodLog records for the range s to e in reportview, one HotHold.ListViewData row per
 * non-null slot that Utility.ReadHHLogs fills in a 500-slot array. This window has no print step.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace selroZo
{
	/// <summary>
	/// Interaction logic for ReportsHH.xaml
	/// </summary>
	public partial class Reports : Window
	{
		public DateTime s;
		public DateTime e;

		public Reports()
		{
			this.InitializeComponent();
		}

		private void Close_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		public void ShowReport()
		{
			// Read the logs for the specified date range
			FoodLog[] log = new FoodLog[500];
			Utility.ReadHHLogs(log, s, e);

			// Iterate through records and add to list
			for (int i = 0; i < log.Length; i++)
			{
				if (log[i] != null)
				{
					// TimeIn and TimeLog are stored as text and parsed with DateTime.Parse, then
					// shown as the short date and short time joined by a space; text that cannot
					// be parsed throws and ends the report.
					reportview.Items.Add(new HotHold.ListViewData(log[i].Food, DateTime.Parse(log[i].TimeIn).ToShortDateString() + " " + DateTime.Parse(log[i].TimeIn).ToShortTimeString(), DateTime.Parse(log[i].TimeLog).ToShortDateString() + " " + DateTime.Parse(log[i].TimeLog).ToShortTimeString(), log[i].Temp, log[i].Comments, log[i].Initial));
					if ((MainWindow.Demo.Equals("YES")) && (reportview.Items.Count > 2))
					{
						reportview.Items.Add(new HotHold.ListViewData("Demo mode", "", "", "", "", ""));
						break;
					}
				}
			}
		}
	}
}
