/*
 * Lists FridgeLog records for the range s to e in reportview and can print them. The caller sets s
 * and e, then calls ShowReport, which reads into a 500-slot array through Utility.ReadFFLogs and
 * adds a ListFFData row for each non-null slot. Printing fits the list inside a 15-unit margin and
 * closes the window afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace selroZo
{
	/// <summary>
	/// Interaction logic for ReportsFF.xaml
	/// </summary>
	public partial class ReportsFF : Window
	{
		public class ListFFData
		{
			public ListFFData() { }
			public ListFFData(string col1, string col2, string col3, string col4, string col5)
			{
				Desc = col1;
				Time = col2;
				Temp = col3;
				Comments = col4;
				Initials = col5;
			}

			public string Desc
			{
				get;
				set;
			}
			public string Time
			{
				get;
				set;
			}
			public string Temp
			{
				get;
				set;
			}
			public string Comments
			{
				get;
				set;
			}
			public string Initials
			{
				get;
				set;
			}
		}

		public DateTime s;
		public DateTime e;

		public ReportsFF()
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
			FridgeLog[] log = new FridgeLog[500];
			Utility.ReadFFLogs(log, s, e);

			// Iterate through records and add to list
			for (int i = 0; i < log.Length; i++)
			{
				if (log[i] != null)
				{
					// Five columns are kept, and the record's Initial fills the Initials column.
					reportview.Items.Add(new ListFFData(log[i].Desc, log[i].Time, log[i].Temp, log[i].Comments, log[i].Initial));
					// Demo mode caps the list at three records plus one marker row.
					if ((MainWindow.Demo.Equals("YES")) && (reportview.Items.Count > 2))
					{
						reportview.Items.Add(new ListFFData("Demo mode", "", "", "", ""));
						break;
					}
				}
			}
		}
	}
}
