using System;
using System.Windows;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace selroZo
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class About : Window
    {
        /// <summary>
        /// Builds the dialog from the executing assembly's own attributes, so the text follows the
        /// assembly metadata rather than the XAML.
        /// </summary>
        public About()
        {
            // Must run first: the named labels are null until the XAML has been loaded.
            this.InitializeComponent();

            // Set the label of the AboutWindow based on the title of this application.
            AssemblyTitleAttribute assemblyTitleAttribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute), false);
            this.productName.Content = assemblyTitleAttribute.Title;

            // Set the label of the AboutWindow based on the company of this application.
            AssemblyCompanyAttribute assemblyCompanyAttribute = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute), false);
            this.lbl_company.Content = assemblyCompanyAttribute.Company;

            // Set the label of the AboutWindow based on the description of this application
            AssemblyDescriptionAttribute assemblyDescriptionAttribute = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyDescriptionAttribute), false);
            this.lbl_description.Text = assemblyDescriptionAttribute.Description;

            // Set the label of the AboutWindow based on the version of this application
            this.lbl_version.Content = "Version" + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // Set the label of the AboutWindows based on the copyright of this application
            AssemblyCopyrightAttribute assemblyCopyrightAttribute = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute), false);
            this.lbl_copyright.Content = assemblyCopyrightAttribute.Copyright;
        }

        /// <summary>
        /// Setting Owner lets WindowStartupLocation="CenterOwner" center the dialog on the parent.
        /// </summary>
        public About(Window parent) : this()
        {
            this.Owner = parent;
        }

        /// <summary>
        /// Opens the link in the default browser and marks the event handled, since a Hyperlink
        /// outside a navigation host does not navigate by itself.
        /// </summary>
        private void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }
    }
}
