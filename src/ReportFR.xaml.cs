/*
 * Fills reportview with the FoodRecieved records that Utility.ReadFRLogs returns for the range s
 * to e, one ListFRData row per non-null slot of a 500-slot array. The caller must set s and e
 * before calling ShowReport. A print button lays the list out on the page, prints it and closes
 * the window. Closing without printing just closes it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace selroZo
{
	/// <summary>
	/// Interaction logic for ReportFR.xaml
	/// </summary>
	public partial class ReportFR : Window
	{
		public class ListFRData
		{
			public ListFRData() { }
			public ListFRData(string col1, string col2, string col3, string col4, string col5, string col6, string col7, string col8, string col9)
			{
				Date = col1;
				Food = col2;
				Batch = col3;
				Supplied = col4;
				UseBy = col5;
				Temp = col6;
				Vehicle = col7;
				Comments = col8;
				Initial = col9;
			}

			public string Date
			{
				get;
				set;
			}
			public string Food
			{
				get;
				set;
			}
			public string Batch
			{
				get;
				set;
			}
			public string Supplied
			{
				get;
				set;
			}
			public string UseBy
			{
				get;
				set;
			}
			public string Temp
			{
				get;
				set;
			}
			public string Vehicle
			{
				get;
				set;
			}
			public string Comments
			{
				get;
				set;
			}
			public string Initial
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Range bounds read by ShowReport; inside the click handlers the parameter named e hides
		/// this field.
		/// </summary>
		public DateTime s;
		public DateTime e;

		public ReportFR()
		{
			this.InitializeComponent();
		}

		private void Close_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void print_Click(object sender, RoutedEventArgs e)
		{
			PrintDialog pd = new PrintDialog();
			if (pd.ShowDialog() == true)
			{
				System.Windows.Size pageSize = new System.Windows.Size(pd.PrintableAreaWidth - 30, pd.PrintableAreaHeight - 30);
				reportview.Measure(pageSize);
				reportview.Arrange(new Rect(15, 15, pageSize.Width, pageSize.Height));
				pd.PrintVisual(reportview, "Report");
				Close();
			}
		}

		public void ShowReport()
		{
			// Read the logs for the specified date range
			FoodRecieved[] log = new FoodRecieved[500];
			Utility.ReadFRLogs(log, s, e);

			// Iterate through records and add to list
			for (int i = 0; i < log.Length; i++)
			{
				if (log[i] != null)
				{
					reportview.Items.Add(new ListFRData(log[i].Date, log[i].Food, log[i].Batch, log[i].Supplied, log[i].UseBy, log[i].Temp, log[i].Vehicle, log[i].Comments, log[i].Initial));
					// With Demo equal to "YES", adding the third record makes the count 3, so a
					// marker row follows and no further records are listed.
					if ((MainWindow.Demo.Equals("YES")) && (reportview.Items.Count > 2))
					{
						reportview.Items.Add(new ListFRData("Demo mode", "", "", "", "", "", "", "", ""));
						break;
					}
				}
			}
		}
	}
}
