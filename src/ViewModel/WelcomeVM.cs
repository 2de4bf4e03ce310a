/*
 * Empty view model deriving from Base, with no members of its own.
 */
using OVRAT_Project.Helpers;
using OVRAT_Project.View;
using System.Windows.Controls;

namespace OVRAT_Project.ViewModel
{
    class WelcomeVM : Base
    {
        public WelcomeVM()
        {
        }

    }
}
