/*
 * Code-behind for the gauges window. It binds to a GaugesVM that gets this window, and keeps the
 * enclosure list as wide as the window.
 */
using OVRAT_Project.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace OVRAT_Project.View
{
    /// <summary>
    /// Interaction logic for Gauges.xaml
    /// </summary>
    public partial class Gauges : Window
    {
        public GaugesVM vm;
        public Gauges()
        {
            InitializeComponent();
            vm = new GaugesVM(this);
            this.DataContext = vm;
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Runs on each resize, so the list tracks the window's new width.
            LVEnclosureList.Width = e.NewSize.Width;
        }
    }
}
