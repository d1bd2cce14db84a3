/*
 * Checks the typed name and password against MainWindow's parallel UserNames and Passwords arrays;
 * on a match it stores the index in UserIDX, sets that InOut flag and closes with DialogResult
 * true, else it beeps and stays open.
 */
using System.Media;
using System.Windows;
using System.Windows.Controls;

namespace selroZo
{
	/// <summary>
	/// Interaction logic for Login.xaml
	/// </summary>
	public partial class LogIn : Window
	{
		public LogIn()
		{
			this.InitializeComponent();
			UserName.Focus();
		}

		private void OK_Click(object sender, RoutedEventArgs e)
		{
			var UN = UserName.Text;
			var Pass = Password.Password;
			for (int i = 0; i < MainWindow.UserNames.Length; i++)
			{
				if ((MainWindow.UserNames[i] != "") && (MainWindow.UserNames[i] == UN) && (MainWindow.Passwords[i] == Pass))
				{
					// With UseInOut set, that user's InOut flag must already be true.
					if ((!MainWindow.UseInOut) || (MainWindow.InOut[i] == true))
					{
						MainWindow.UserIDX = i;
						MainWindow.InOut[MainWindow.UserIDX] = true;
						DialogResult = true;
						Close();
						return;
					}
				}
			}
			SystemSounds.Exclamation.Play();
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}
	}
}
