/*
 * Shows the FoodDelivery records for the range s to e, which the caller sets before calling
 * ShowReport. ShowReport hands a 500-slot array to Utility.ReadDFLogs, skips empty slots and adds
 * one ListDFData row per record to reportview. Printing measures and arranges that list for the
 * chosen printer's page, prints it and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace selroZo
{
	/// <summary>
	/// Interaction logic for ReportsDF.xaml
	/// </summary>
	public partial class ReportsDF : Window
	{
		public class ListDFData
		{
			public ListDFData() { }
			public ListDFData(string col1, string col2, string col3, string col4, string col5, string col6, string col7, string col8, string col9)
			{
				Date = col1;
				Food = col2;
				Batch = col3;
				Customer = col4;
				UseBy = col5;
				Temp = col6;
				Separation = col7;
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
			public string Customer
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
			public string Separation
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

		public DateTime s;
		public DateTime e;

		public ReportsDF()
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
				// Shrinks the page by 30 in each direction and places the list at 15,15, so it is
				// centred with equal margins.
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
			FoodDelivery[] log = new FoodDelivery[500];
			Utility.ReadDFLogs(log, s, e);

			// Iterate through records and add to list
			for (int i = 0; i < log.Length; i++)
			{
				if (log[i] != null)
				{
					reportview.Items.Add(new ListDFData(log[i].Date, log[i].Food, log[i].Batch, log[i].Customer, log[i].UseBy, log[i].Temp, log[i].Separation, log[i].Comments, log[i].Initial));
					// Demo mode stops after three real records: when the count reaches 3, one
					// "Demo mode" row is appended and the loop breaks.
					if ((MainWindow.Demo.Equals("YES")) && (reportview.Items.Count > 2))
					{
						reportview.Items.Add(new ListDFData("Demo mode", "", "", "", "", "", "", "", ""));
						break;
					}
				}
			}
		}
	}
}
