using System.Windows;
using System.Windows.Controls;

namespace OVRAT_Project.View
{
    /// <summary>
    /// Interaction logic for GaugesService.xaml
    /// </summary>
    public partial class GaugesService : Window
    {
        /// <summary>
        /// Has no code-behind logic; its list is filled from outside.
        /// </summary>
        public GaugesService()
        {
            InitializeComponent();
        }
    }
}
