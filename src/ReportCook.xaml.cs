/*
 * Lists cook records dated from s to e in reportview and can print that list. s and e must be set
 * before ShowReport runs, since it passes them to Utility.ReadCookLogs, which fills a 500-slot
 * array. Every non-null slot becomes one ListCookData row. Printing sends the list to the chosen
 * printer and then closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace selroZo
{
	/// <summary>
	/// Interaction logic for ReportCook.xaml
	/// </summary>
	public partial class ReportCook : Window
	{
		public class ListCookData
		{
			public ListCookData() { }
			public ListCookData(string col1, string col2, string col3, string col4, string col5, string col6, string col7, string col8, string col9, string col10)
			{
				Date = col1;
				Food = col2;
				CookTime = col3;
				CookTemp = col4;
				CookSign = col5;
				CoolTime = col6;
				CoolSign = col7;
				ReheatTemp = col8;
				ReheatSign = col9;
				Comments = col10;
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
			public string CookTime
			{
				get;
				set;
			}
			public string CookTemp
			{
				get;
				set;
			}
			public string CookSign
			{
				get;
				set;
			}
			public string CoolTime
			{
				get;
				set;
			}
			public string CoolSign
			{
				get;
				set;
			}
			public string ReheatTemp
			{
				get;
				set;
			}
			public string ReheatSign
			{
				get;
				set;
			}
			public string Comments
			{
				get;
				set;
			}
		}

		public DateTime s;
		public DateTime e;

		public ReportCook()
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
				// Fits the list to the printable area less 30 and offsets it by 15, which leaves a
				// 15-unit margin on each side: an 800-wide area gives a 770-wide list running from
				// 15 to 785.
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
			CookRecord[] log = new CookRecord[500];
			Utility.ReadCookLogs(log, s, e);

			// Iterate through records and add to list
			for (int i = 0; i < log.Length; i++)
			{
				if (log[i] != null)
				{
					reportview.Items.Add(new ListCookData(log[i].Date, log[i].Food, log[i].CookTime, log[i].CookTemp, log[i].CookSign, log[i].CoolTime, log[i].CoolSign, log[i].ReheatTemp, log[i].ReheatSign, log[i].Comments));
					// In demo mode the third record pushes Items.Count to 3, so a "Demo mode"
					// marker row is added and the loop stops, and at most three records show.
					if ((MainWindow.Demo.Equals("YES")) && (reportview.Items.Count > 2))
					{
						reportview.Items.Add(new ListCookData("Demo mode", "", "", "", "", "", "", "", "", ""));
						break;
					}
				}
			}
		}
	}
}
