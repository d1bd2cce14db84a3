using System.Windows;

namespace selroZo
{
	/// <summary>
	/// Interaction logic for EditTextBlock.xaml: edits a pick list as text, one entry a line.
	/// </summary>
	public partial class EditTextBlock : Window
	{
		public EditTextBlock()
		{
			this.InitializeComponent();
			textBox.Focus();
		}

		private void OK_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}
	}
}
