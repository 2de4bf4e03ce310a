using System.Windows;

namespace OVRAT_Project
{
    /// <summary>
    /// Interaction logic for Welcome.xaml
    /// </summary>
    public partial class Welcome : Window
    {
        /// <summary>
        /// Has no code-behind logic.
        /// </summary>
        public Welcome()
        {
            InitializeComponent();
        }
    }
}
