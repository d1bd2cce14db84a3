/*
 * Dialog for one employee record: its combo boxes are filled from the MainWindow status and level
 * name arrays, and callers read its fields once it closes.
 */
using System.Windows;
using System.Windows.Controls;

namespace selroZo
{
    /// <summary>
    /// Interaction logic for EmployeeRec.xaml
    /// </summary>
    public partial class EmployeeRec : Window
    {
        public EmployeeRec()
        {
            InitializeComponent();
            Initlist();
        }

        private void Initlist()
        {
            for (int Count = 0; Count < MainWindow.StatusNames.Length; Count++)
                CB_Status.Items.Add(MainWindow.StatusNames[Count]);
            for (int Count2 = 0; Count2 < MainWindow.LevelNames.Length; Count2++)
                CB_Level.Items.Add(MainWindow.LevelNames[Count2]);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Callers copy the fields back only when this is true.
            DialogResult = true;
            Close();
        }
    }
}
