/*
 * Code-behind for the EULA window: it creates an EULAVM for this window and makes it the binding
 * source.
 */
using OVRAT_Project.Properties;
using OVRAT_Project.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace OVRAT_Project.View
{
    /// <summary>
    /// Interaction logic for EULA.xaml
    /// </summary>
    public partial class EULA : Window
    {
        public EULAVM vm;
        public EULA()
        {
            InitializeComponent();
            vm = new EULAVM(this);
            this.DataContext = vm;
        }
    }
}
