using System;
using System.Windows;
using System.Windows.Controls;

namespace selroZo
{
	/// <summary>
	/// Interaction logic for GetDateTimeRange.xaml
	/// </summary>
	public partial class GetDateTimeRange : Window
	{
		/// <summary>
		/// Widens the picked days to whole days, so a one-day range from 00:00:00 to 23:59:59 still
		/// takes in every record logged on that day. Both days must be picked, the start not after
		/// the end.
		/// </summary>
		private void OK_button_Click(object sender, RoutedEventArgs e)
		{
			if (!Start_Date.SelectedDate.HasValue || !End_Date.SelectedDate.HasValue || Start_Date.SelectedDate.Value.Date > End_Date.SelectedDate.Value.Date)
			{
				MessageBox.Show("Select a start day and an end day that is not before it");
				return;
			}
			DateTime dt = End_Date.SelectedDate.Value;
			End_Date.SelectedDate = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
			dt = Start_Date.SelectedDate.Value;
			Start_Date.SelectedDate = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
			DialogResult = true;
			Close();
		}

		private void Cancel_button_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		/// <summary>
		/// Both calendars stop at today, so no future date can be picked, and both start on today.
		/// </summary>
		public GetDateTimeRange()
		{
			this.InitializeComponent();
			Start_Date.DisplayDateEnd = DateTime.Now;
			Start_Date.SelectedDate = DateTime.Now;
			End_Date.DisplayDateEnd = DateTime.Now;
			End_Date.SelectedDate = DateTime.Now;
		}
	}
}
